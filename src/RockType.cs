/// <summary>
/// Orders Easy, Normal and Hard ascending from 1 to 3, so numeric comparison follows that order;
/// None is 0.
/// </summary>
public enum RockType
{
    None = 0,
    Easy = 1,
    Normal = 2,
    Hard = 3,
}
