/// <summary>
/// Eleven background music kinds with implicit values; Default is zero, the type's default.
/// </summary>
public enum GameBgMusicType
{
	Default,
	CoverAndMap,
	Spa,
	DressupAndMakeup,
	Dance_Music,
	Dance_Entrance,
	Dance_Select,
	Dance_Finished,
	PhotoAndRole,
	Wedding_Ceremony,
	InStruments
}
