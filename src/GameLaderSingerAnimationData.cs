/// <summary>
/// The lead singer's dance during a song: List gives the order of the parts, each part the numbers
/// of its clips, played as AnimationNamePre + number ("vocal_001").
/// </summary>
public static class GameLaderSingerAnimationData
{
	public static string AnimationNamePre = "vocal_00";
	public static float speed = 1.0f;
	public static int[] List = new int[] { 1, 2, 3, 2, 1, 3 };
	public static int[] AnimationPart1 = new int[] { 1, 2 };
	public static int[] AnimationPart2 = new int[] { 3, 4 };
	public static int[] AnimationPart3 = new int[] { 5, 6, 2 };
}
