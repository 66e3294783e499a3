/// <summary>
/// What a role icon changes: a face part (morph), the skin colour or the whole dress (face type).
/// </summary>
public enum RoleTypes
{
	Lian,
	Yan,
	BiZi,
	Zui,
	XiaBa,
	SkinColor,
	Dress,
}
