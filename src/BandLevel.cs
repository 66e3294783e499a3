/// <summary>
/// Five ordered levels with implicit values, Level1 as 0 through Level5 as 4.
/// </summary>
public enum BandLevel
{
	Level1,
	Level2,
	Level3,
	Level4,
	Level5
}
