/*
 * Popup message with a type and a priority that starts at Default.
 */
using UnityEngine;

public class GameNewsMessage {

	public PopupMessageTypes msgType;
	public PopupMessagePriority msgPriority;

	public GameNewsMessage()
	{
		msgPriority = PopupMessagePriority.Default;
	}

}
