// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Turns the fingers that the host delivers into gestures of one kind. An exclusive recognizer
/// takes only touches with exactly its finger count; a shared one also takes touches with more.
/// </summary>
public abstract class GestureRecognizer : MonoBehaviour
{
	public bool IsExclusive;
	public bool UseSendMessage = true;

	private int mRequiredFingerCount = 1;

	public virtual int RequiredFingerCount
	{
		get
		{
			return mRequiredFingerCount;
		}
		set
		{
			mRequiredFingerCount = value;
		}
	}

	/// <summary>The message sent to this recognizer's object for each gesture when UseSendMessage is set.</summary>
	protected abstract string EventMessageName { get; }

	protected bool AcceptsFingerCount(int pFingerCount)
	{
		if (pFingerCount == RequiredFingerCount)
		{
			return true;
		}
		return !IsExclusive && pFingerCount > RequiredFingerCount;
	}

	protected void SendGestureMessage(Gesture pGesture)
	{
		if (UseSendMessage)
		{
			gameObject.SendMessage(EventMessageName, pGesture);
		}
	}
}
