/*
 * Read-only description of a sound: its name, a playback delay defaulting to 0, and a
 * GameAudioClipType.
 */
using UnityEngine;

public class GameSceneSimpleAudioData {

	private string targetAudioName;
	private float targetAudioDelay;
	private GameAudioClipType targetAudioType;

	/// <summary>
	/// This overload leaves targetAudioType at the enum's default value, which TargetAudioType then
	/// returns.
	/// </summary>
	public GameSceneSimpleAudioData(string pTargetAudioName, float pTargetAudioDelay = 0)
	{
		targetAudioName = pTargetAudioName;
		targetAudioDelay = pTargetAudioDelay;
	}

	public GameSceneSimpleAudioData(GameAudioClipType pTargetAudioType, string pTargetAudioName, float pTargetAudioDelay = 0)
	{
		targetAudioType = pTargetAudioType;
		targetAudioName = pTargetAudioName;
		targetAudioDelay = pTargetAudioDelay;
	}

	public string TargetAudioName
	{
		get {
			return targetAudioName;
		}
	}

	public float TargetAudioDelay
	{
		get {
			return targetAudioDelay;
		}
	}

	public GameAudioClipType TargetAudioType
	{
		get {
			return targetAudioType;
		}
	}

}
