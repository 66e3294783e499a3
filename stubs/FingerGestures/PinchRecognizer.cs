// Stand-in for the FingerGestures plug-in, which is not in this repository.

/// <summary>Recognizes the two-finger pinch; it always needs two fingers.</summary>
public class PinchRecognizer : GestureRecognizerTS<PinchGesture>
{
	public override int RequiredFingerCount
	{
		get
		{
			return 2;
		}
		set
		{
		}
	}

	protected override string EventMessageName
	{
		get
		{
			return "OnPinch";
		}
	}
}
