// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

public class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
	public event System.Action<T> OnGesture;
}

public class DiscreteGesture : Gesture
{
}

public class LongPressGesture : DiscreteGesture
{
}

public class SwipeGesture : DiscreteGesture
{
}
