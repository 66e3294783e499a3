/// <summary>
/// Two dance kinds; Guitar is zero, so it is the default value.
/// </summary>
public enum DanceType
{
	Guitar,
	Drums
}
