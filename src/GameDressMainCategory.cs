/// <summary>
/// Five top-level dress categories, from Dressup through Makeup, Spa and Role to Skins.
/// </summary>
public enum GameDressMainCategory
{
	Dressup,
	Makeup,
	Spa,
	Role,
	Skins,
}
