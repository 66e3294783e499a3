// Stand-in for the iTween plug-in, which is not in this repository.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Moves, turns or scales a GameObject over frames (a component added to it for the tween's
/// life) with an ease, then sends "oncomplete" to "oncompletetarget" (the tweened object by
/// default). A new tween of the same kind on an object replaces the running one.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeOutQuad,
		easeOutCubic,
		easeInCubic,
		easeInBack,
		easeOutBounce,
		easeOutElastic,
	}

	private enum TweenKind
	{
		Move,
		Rotate,
		Scale,
	}

	private TweenKind mKind;
	private bool mIsLocal;
	private Vector3 mStart;
	private Vector3 mEnd;
	private Vector3[] mPath;
	private float mTime;
	private float mElapsed;
	private EaseType mEaseType;
	private bool mIgnoreTimeScale;
	private float mLastRealTime;
	private string mOnComplete;
	private GameObject mOnCompleteTarget;

	/// <summary>Makes the argument table from key, value pairs.</summary>
	public static Hashtable Hash(params object[] pArgs)
	{
		Hashtable tTable = new Hashtable();
		for (int i = 0; i + 1 < pArgs.Length; i += 2)
		{
			tTable[pArgs[i]] = pArgs[i + 1];
		}
		return tTable;
	}

	public static void MoveTo(GameObject pTarget, Hashtable pArgs)
	{
		Launch(pTarget, pArgs, TweenKind.Move, false);
	}

	public static void RotateTo(GameObject pTarget, Hashtable pArgs)
	{
		Launch(pTarget, pArgs, TweenKind.Rotate, false);
	}

	public static void RotateTo(GameObject pTarget, Vector3 pRotation, float pTime)
	{
		Launch(pTarget, Hash("rotation", pRotation, "time", pTime), TweenKind.Rotate, false);
	}

	public static void ScaleTo(GameObject pTarget, Hashtable pArgs)
	{
		Launch(pTarget, pArgs, TweenKind.Scale, false);
	}

	/// <summary>Sets the given scale at once and tweens back to the object's current scale.</summary>
	public static void ScaleFrom(GameObject pTarget, Hashtable pArgs)
	{
		Launch(pTarget, pArgs, TweenKind.Scale, true);
	}

	private static void Launch(GameObject pTarget, Hashtable pArgs, TweenKind pKind, bool pFrom)
	{
		if (pTarget == null)
		{
			return;
		}
		iTween[] tRunning = pTarget.transform.GetComponentsInChildren<iTween>(true);
		for (int i = 0; i < tRunning.Length; i++)
		{
			if (tRunning[i].gameObject == pTarget && tRunning[i].mKind == pKind)
			{
				tRunning[i].enabled = false;
				Destroy(tRunning[i]);
			}
		}
		iTween tTween = pTarget.AddComponent<iTween>();
		tTween.Setup(pArgs, pKind, pFrom);
	}

	private void Setup(Hashtable pArgs, TweenKind pKind, bool pFrom)
	{
		mKind = pKind;
		mIsLocal = pKind == TweenKind.Scale || GetBool(pArgs, "islocal");
		mTime = GetFloat(pArgs, "time", 1f);
		mEaseType = GetEaseType(pArgs);
		mIgnoreTimeScale = GetBool(pArgs, "ignoretimescale");
		mLastRealTime = Time.realtimeSinceStartup;
		// Only the message name is read. iTween's "oncompleteparams" and "delay" keys are ignored
		// in this stub, so the message is sent with no argument and the tween starts at once.
		mOnComplete = pArgs["oncomplete"] as string;
		mOnCompleteTarget = pArgs["oncompletetarget"] as GameObject;
		if (mOnCompleteTarget == null)
		{
			mOnCompleteTarget = gameObject;
		}

		Vector3 tCurrent = ReadCurrent();
		string tValueKey = pKind == TweenKind.Move ? "position" : (pKind == TweenKind.Rotate ? "rotation" : "scale");
		Vector3 tGiven = GetVector(pArgs, tValueKey, tCurrent);
		if (pKind == TweenKind.Move)
		{
			mPath = pArgs["path"] as Vector3[];
			if (mPath != null && mPath.Length > 0)
			{
				tGiven = mPath[mPath.Length - 1];
			}
		}
		if (pFrom)
		{
			mStart = tGiven;
			mEnd = tCurrent;
			Apply(mStart);
		}
		else
		{
			mStart = tCurrent;
			mEnd = tGiven;
		}
		if (pKind == TweenKind.Rotate)
		{
			mEnd = new Vector3(mStart.x + ShortestTurn(mStart.x, mEnd.x), mStart.y + ShortestTurn(mStart.y, mEnd.y), mStart.z + ShortestTurn(mStart.z, mEnd.z));
		}
	}

	protected void Update()
	{
		float tDelta = Time.deltaTime;
		if (mIgnoreTimeScale)
		{
			float tNow = Time.realtimeSinceStartup;
			tDelta = tNow - mLastRealTime;
			mLastRealTime = tNow;
		}
		mElapsed += tDelta;
		float tProgress = mTime > 0f ? Mathf.Clamp01(mElapsed / mTime) : 1f;
		float tEased = Ease(mEaseType, tProgress);
		if (mPath != null && mPath.Length > 1)
		{
			Apply(PointOnPath(tEased));
		}
		else
		{
			Apply(mStart + (mEnd - mStart) * tEased);
		}
		if (tProgress >= 1f)
		{
			enabled = false;
			Destroy(this);
			if (!string.IsNullOrEmpty(mOnComplete) && mOnCompleteTarget != null)
			{
				mOnCompleteTarget.SendMessage(mOnComplete);
			}
		}
	}

	private Vector3 ReadCurrent()
	{
		Transform tTrans = transform;
		switch (mKind)
		{
			case TweenKind.Move:
				return mIsLocal ? tTrans.localPosition : tTrans.position;
			case TweenKind.Rotate:
				return mIsLocal ? tTrans.localEulerAngles : tTrans.eulerAngles;
			default:
				return tTrans.localScale;
		}
	}

	private void Apply(Vector3 pValue)
	{
		Transform tTrans = transform;
		switch (mKind)
		{
			case TweenKind.Move:
				if (mIsLocal)
				{
					tTrans.localPosition = pValue;
				}
				else
				{
					tTrans.position = pValue;
				}
				break;
			case TweenKind.Rotate:
				if (mIsLocal)
				{
					tTrans.localEulerAngles = pValue;
				}
				else
				{
					tTrans.eulerAngles = pValue;
				}
				break;
			default:
				tTrans.localScale = pValue;
				break;
		}
	}

	/// <summary>The point at pFactor of the path's whole length, along its straight legs.</summary>
	private Vector3 PointOnPath(float pFactor)
	{
		float tTotal = 0f;
		for (int i = 1; i < mPath.Length; i++)
		{
			tTotal += Vector3.Distance(mPath[i - 1], mPath[i]);
		}
		float tLeft = tTotal * pFactor;
		for (int i = 1; i < mPath.Length; i++)
		{
			float tLength = Vector3.Distance(mPath[i - 1], mPath[i]);
			// The path is followed along straight legs at an even speed by length, whereas iTween
			// itself draws a curve through these points.
			if (tLeft <= tLength && tLength > 0f)
			{
				return mPath[i - 1] + (mPath[i] - mPath[i - 1]) * (tLeft / tLength);
			}
			tLeft -= tLength;
		}
		return mPath[mPath.Length - 1];
	}

	private static float ShortestTurn(float pFrom, float pTo)
	{
		float tTurn = (pTo - pFrom) % 360f;
		if (tTurn > 180f)
		{
			tTurn -= 360f;
		}
		else if (tTurn < -180f)
		{
			tTurn += 360f;
		}
		return tTurn;
	}

	private static float Ease(EaseType pType, float pT)
	{
		switch (pType)
		{
			case EaseType.easeOutQuad:
				return 1f - (1f - pT) * (1f - pT);
			case EaseType.easeOutCubic:
				return 1f - (1f - pT) * (1f - pT) * (1f - pT);
			case EaseType.easeInCubic:
				return pT * pT * pT;
			case EaseType.easeInBack:
				return pT * pT * (2.70158f * pT - 1.70158f);
			case EaseType.easeOutBounce:
				return BounceOut(pT);
			case EaseType.easeOutElastic:
				if (pT <= 0f || pT >= 1f)
				{
					return pT <= 0f ? 0f : 1f;
				}
				return (float)(Math.Pow(2, -10 * pT) * Math.Sin((pT - 0.075) * 2 * Math.PI / 0.3) + 1);
			default:
				return pT;
		}
	}

	private static float BounceOut(float pT)
	{
		if (pT < 1f / 2.75f)
		{
			return 7.5625f * pT * pT;
		}
		if (pT < 2f / 2.75f)
		{
			pT -= 1.5f / 2.75f;
			return 7.5625f * pT * pT + 0.75f;
		}
		if (pT < 2.5f / 2.75f)
		{
			pT -= 2.25f / 2.75f;
			return 7.5625f * pT * pT + 0.9375f;
		}
		pT -= 2.625f / 2.75f;
		return 7.5625f * pT * pT + 0.984375f;
	}

	private static bool GetBool(Hashtable pArgs, string pKey)
	{
		object tValue = pArgs[pKey];
		return tValue is bool && (bool)tValue;
	}

	private static float GetFloat(Hashtable pArgs, string pKey, float pDefault)
	{
		object tValue = pArgs[pKey];
		return tValue == null ? pDefault : Convert.ToSingle(tValue);
	}

	private static EaseType GetEaseType(Hashtable pArgs)
	{
		object tValue = pArgs["easetype"];
		// Only an EaseType value is read, and anything else falls back to linear. iTween itself
		// also accepts the ease's name as a string and defaults to easeOutExpo.
		return tValue is EaseType ? (EaseType)tValue : EaseType.linear;
	}

	/// <summary>The vector under pKey, with any single "x", "y", "z" laid over it.</summary>
	private static Vector3 GetVector(Hashtable pArgs, string pKey, Vector3 pCurrent)
	{
		object tValue = pArgs[pKey];
		Vector3 tVector = tValue is Vector3 ? (Vector3)tValue : pCurrent;
		tVector.x = GetFloat(pArgs, "x", tVector.x);
		tVector.y = GetFloat(pArgs, "y", tVector.y);
		tVector.z = GetFloat(pArgs, "z", tVector.z);
		return tVector;
	}
}
