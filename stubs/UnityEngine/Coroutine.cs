// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A running coroutine: a stack of iterators (a nested IEnumerator runs on top of the one that yielded
	/// it) and what the top one waits for.
	/// </summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal string mMethodName;
		internal Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		internal object mWait;
		internal int mWaitFrame;
		internal float mWakeTime;
		internal bool mDone;

		internal Coroutine(IEnumerator pRoutine, string pMethodName)
		{
			mMethodName = pMethodName;
			mStack.Push(pRoutine);
		}

		internal bool IsReady(bool pEndOfFrame)
		{
			if (mWait is WaitForEndOfFrame)
			{
				return pEndOfFrame;
			}
			if (pEndOfFrame)
			{
				return false;
			}
			if (mWait is WaitForSeconds)
			{
				return Time.time >= mWakeTime - 0.0001f && mWaitFrame < Time.frameCount;
			}
			Coroutine tOther = mWait as Coroutine;
			if (tOther != null)
			{
				return tOther.mDone;
			}
			WWW tRequest = mWait as WWW;
			if (tRequest != null)
			{
				return tRequest.isDone;
			}
			return mWaitFrame < Time.frameCount;
		}

		/// <summary>
		/// Runs the coroutine until it yields something to wait for, or ends.
		/// </summary>
		internal void Advance()
		{
			while (!mDone)
			{
				IEnumerator tTop = mStack.Peek();
				bool tMoved;
				try
				{
					tMoved = tTop.MoveNext();
				}
				catch (System.Exception tException)
				{
					HostLoop.LogException(tException);
					mDone = true;
					return;
				}
				if (mDone)
				{
					return;
				}
				if (!tMoved)
				{
					mStack.Pop();
					if (mStack.Count == 0)
					{
						mDone = true;
					}
					continue;
				}
				object tYielded = tTop.Current;
				IEnumerator tNested = tYielded as IEnumerator;
				if (tNested != null)
				{
					mStack.Push(tNested);
					continue;
				}
				mWait = tYielded;
				mWaitFrame = Time.frameCount;
				WaitForSeconds tSeconds = tYielded as WaitForSeconds;
				if (tSeconds != null)
				{
					mWakeTime = Time.time + tSeconds.mSeconds;
				}
				return;
			}
		}
	}
}
