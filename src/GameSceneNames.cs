/// <summary>
/// The scenes whose worn items are scored.
/// </summary>
public enum GameSceneNames
{
	None = 0,
	DressUp,
	MakeUp,
	SPA,
}
