// Stand-in for the FingerGestures plug-in, which is not in this repository.

/// <summary>Where a continuous gesture is in its life; Finished is the same moment as Ended.</summary>
public enum ContinuousGesturePhase
{
	None,
	Started,
	Updated,
	Ended,
	Finished = Ended,
}
