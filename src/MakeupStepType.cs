/// <summary>
/// The makeup step a dress category paints; None for categories that are dressed, not painted.
/// </summary>
public enum MakeupStepType
{
	None = 0,
	LipGloss,
	LipStick,
	Rouge,
	EyeShadow,
	EyeLine,
}
