/// <summary>
/// Five character animation names, grouped by prefix as Common, Dress and Photo.
/// </summary>
public enum GameCharacterAnimType
{
	Common_Idle,
	Dress_Shang,
	Dress_Xia,
	Dress_Pos,
	Photo_SinglePos,
}
