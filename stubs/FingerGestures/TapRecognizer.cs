// Stand-in for the FingerGestures plug-in, which is not in this repository.

public class TapRecognizer : GestureRecognizerTS<TapGesture>
{
}
