// Stand-in for the FingerGestures plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// The touch input's entry. The host delivers each finger action here with the object under the
/// finger, which raycasts then hit; the action goes to the active recognizers and detectors.
/// </summary>
public class FingerGestures : MonoBehaviour
{
	public static void DeliverTap(GameObject pSelection, Vector2 pPosition)
	{
		HostLoop.PointAt(pSelection);
		TapGesture tGesture = new TapGesture();
		tGesture.Position = pPosition;
		tGesture.StartPosition = pPosition;
		GestureRecognizerTS<TapGesture>.Recognize(tGesture);
	}

	/// <summary>
	/// One finger moves by pDelta from pStart: the drag starts (its first move is pDelta), is
	/// updated once by pDelta and ends where the finger stops.
	/// </summary>
	public static void DeliverDrag(GameObject pSelection, Vector2 pStart, Vector2 pDelta)
	{
		HostLoop.PointAt(pSelection);
		Vector2 tEnd = new Vector2(pStart.x + pDelta.x, pStart.y + pDelta.y);
		RaiseDrag(pStart, pStart, pDelta, ContinuousGesturePhase.Started);
		RaiseDrag(pStart, tEnd, pDelta, ContinuousGesturePhase.Updated);
		RaiseDrag(pStart, tEnd, Vector2.zero, ContinuousGesturePhase.Ended);
	}

	public static void DeliverFingerDown(GameObject pSelection, Vector2 pPosition)
	{
		DeliverFingerEvent<FingerDownEvent>(pSelection, pPosition);
	}

	public static void DeliverFingerUp(GameObject pSelection, Vector2 pPosition)
	{
		DeliverFingerEvent<FingerUpEvent>(pSelection, pPosition);
	}

	private static void DeliverFingerEvent<T>(GameObject pSelection, Vector2 pPosition) where T : FingerEvent, new()
	{
		HostLoop.PointAt(pSelection);
		T tEvent = new T();
		tEvent.Position = pPosition;
		FingerEventDetector<T>.Detect(tEvent);
	}

	private static void RaiseDrag(Vector2 pStart, Vector2 pPosition, Vector2 pDeltaMove, ContinuousGesturePhase pPhase)
	{
		DragGesture tGesture = new DragGesture();
		tGesture.StartPosition = pStart;
		tGesture.Position = pPosition;
		tGesture.DeltaMove = pDeltaMove;
		tGesture.Phase = pPhase;
		GestureRecognizerTS<DragGesture>.Recognize(tGesture);
	}
}
