/// <summary>
/// Four values, Groom0 to Groom3, numbered 0 to 3 in order.
/// </summary>
public enum GroomDreesType
{
	Groom0,
	Groom1,
	Groom2,
	Groom3,
}
