// Stand-in for the FingerGestures plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FingerDownDetector : FingerEventDetector<FingerDownEvent>
{
	public event Action<FingerDownEvent> OnFingerDown;
}
