// Stand-in for the FingerGestures plug-in, which is not in this repository.

public class PinchRecognizer : GestureRecognizerTS<PinchGesture>
{
}
