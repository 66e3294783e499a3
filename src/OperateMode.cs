/// <summary>
/// How a spa tool works on the face: it paints (or erases) through its mask, or it is only placed.
/// </summary>
public enum OperateMode
{
	Paint,
	Place,
}
