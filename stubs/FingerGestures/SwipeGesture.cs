// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

public class SwipeGesture : DiscreteGesture
{
	public Vector2 Move { get; set; }
}
