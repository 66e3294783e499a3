/// <summary>
/// The keyboard player's dance during a song: List gives the order of the parts, each part the
/// numbers of its clips, played as AnimationNamePre + number ("001").
/// </summary>
public static class GameKeyAnimationData
{
	public static string AnimationNamePre = "00";
	public static float speed = 1.0f;
	public static int[] List = new int[] { 1, 2, 3, 1, 2 };
	public static int[] AnimationPart1 = new int[] { 1, 2 };
	public static int[] AnimationPart2 = new int[] { 3, 1 };
	public static int[] AnimationPart3 = new int[] { 2, 3 };
}
