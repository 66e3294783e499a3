// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Turns the fingers that the host delivers into gestures of one kind. The host delivers one finger
/// at a time, so only a recognizer that needs one finger takes it, exclusive or not. Gestures go to
/// the OnGesture handlers only; no gesture message is sent, as the game turns UseSendMessage off.
/// </summary>
public abstract class GestureRecognizer : MonoBehaviour
{
	public bool IsExclusive;
	public bool UseSendMessage = true;
	public int RequiredFingerCount = 1;
}
