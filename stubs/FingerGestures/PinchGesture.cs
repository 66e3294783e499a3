// Stand-in for the FingerGestures plug-in, which is not in this repository.

public class PinchGesture : ContinuousGesture
{
	/// <summary>Change of the gap between the two fingers since the previous event (positive: apart).</summary>
	public float Delta { get; set; }
}
