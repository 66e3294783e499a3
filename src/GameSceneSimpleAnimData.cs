/*
 * Read-only pair of an animation name and an audio name; the audio name is optional in the
 * constructor.
 */
using UnityEngine;

public class GameSceneSimpleAnimData {

	private string targetAnimName;
	private string targetAudioName;

	public GameSceneSimpleAnimData(string pTargetAnimName, string pTargetAudionName = "")
	{
		targetAnimName = pTargetAnimName;
		targetAudioName = pTargetAudionName;
	}

	public string TargetAnimName
	{
		get {
			return targetAnimName;
		}
	}

	public string TargetAudionName
	{
		get {
			return targetAudioName;
		}
	}

}
