// Stand-in for the FingerGestures plug-in, which is not in this repository.

public class FingerDownDetector : FingerEventDetector<FingerDownEvent>
{
	public event FingerEventHandler OnFingerDown;

	protected override void RaiseEvent(FingerDownEvent pEvent)
	{
		if (OnFingerDown != null)
		{
			OnFingerDown(pEvent);
		}
	}
}
