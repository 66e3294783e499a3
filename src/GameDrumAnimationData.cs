/// <summary>
/// The drummer's dance during a song: List gives the order of the parts, each part the numbers of
/// its clips, played as AnimationNamePre + number ("drum_001").
/// </summary>
public static class GameDrumAnimationData
{
	public static string AnimationNamePre = "drum_00";
	public static float speed = 1.0f;
	public static int[] List = new int[] { 1, 2, 3, 4, 1, 2 };
	public static int[] AnimationPart1 = new int[] { 1, 2 };
	public static int[] AnimationPart2 = new int[] { 3, 2 };
	public static int[] AnimationPart3 = new int[] { 4, 1 };
	public static int[] AnimationPart4 = new int[] { 5, 3 };
}
