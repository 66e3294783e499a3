// Stand-in for the DOTween plug-in: the game imports its namespace and calls nothing in it.
namespace DG.Tweening
{
	internal static class DOTween
	{
	}
}
