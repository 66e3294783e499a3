/// <summary>
/// Names the game's audio clips; None is its only value.
/// </summary>
public enum GameAudioClipType
{
	None,
}
