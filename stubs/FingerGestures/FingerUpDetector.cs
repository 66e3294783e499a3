// Stand-in for the FingerGestures plug-in, which is not in this repository.

public class FingerUpDetector : FingerEventDetector<FingerUpEvent>
{
	public event FingerEventHandler OnFingerUp;

	protected override void RaiseEvent(FingerUpEvent pEvent)
	{
		if (OnFingerUp != null)
		{
			OnFingerUp(pEvent);
		}
	}
}
