/// <summary>
/// The guitarist's dance during a song: List gives the order of the parts, each part the numbers
/// of its clips, played as AnimationNamePre + number ("guitar_001").
/// </summary>
public static class GameGuitarAnimationData
{
	public static string AnimationNamePre = "guitar_00";
	public static float speed = 1.0f;
	public static int[] List = new int[] { 1, 2, 3, 4, 2, 1 };
	public static int[] AnimationPart1 = new int[] { 1, 2 };
	public static int[] AnimationPart2 = new int[] { 3, 4 };
	public static int[] AnimationPart3 = new int[] { 5, 1 };
	public static int[] AnimationPart4 = new int[] { 2, 5 };
}
