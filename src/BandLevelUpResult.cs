/// <summary>
/// Three outcomes of a level change; None is the zero default.
/// </summary>
public enum BandLevelUpResult
{
	None,
	Up,
	Down
}
