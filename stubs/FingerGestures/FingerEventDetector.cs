// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

public class FingerEventDetector<T> : MonoBehaviour where T : FingerEvent
{
}
