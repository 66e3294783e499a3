// Stand-in for the FingerGestures plug-in, which is not in this repository.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A recognizer of gestures of type T, raising OnGesture for each one.</summary>
public abstract class GestureRecognizerTS<T> : GestureRecognizer where T : Gesture
{
	public delegate void GestureEventHandler(T pGesture);

	public event GestureEventHandler OnGesture;

	private static List<GestureRecognizerTS<T>> sActiveRecognizers = new List<GestureRecognizerTS<T>>();

	protected void OnEnable()
	{
		if (!sActiveRecognizers.Contains(this))
		{
			sActiveRecognizers.Add(this);
		}
	}

	protected void OnDisable()
	{
		sActiveRecognizers.Remove(this);
	}

	/// <summary>Hands pGesture, made by one finger, to every active one-finger recognizer of this kind.</summary>
	internal static void Recognize(T pGesture)
	{
		GestureRecognizerTS<T>[] tRecognizers = sActiveRecognizers.ToArray();
		for (int i = 0; i < tRecognizers.Length; i++)
		{
			GestureRecognizerTS<T> tRecognizer = tRecognizers[i];
			if (tRecognizer == null)
			{
				sActiveRecognizers.Remove(tRecognizer);
				continue;
			}
			if (tRecognizer.RequiredFingerCount == 1 && tRecognizer.OnGesture != null)
			{
				tRecognizer.OnGesture(pGesture);
			}
		}
	}
}
