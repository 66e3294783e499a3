// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal List<Coroutine> mCoroutines = new List<Coroutine>();
		internal bool mStarted;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo tMethod = HostLoop.FindMessage(GetType(), methodName, false);
			if (tMethod == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			object[] tArguments = tMethod.GetParameters().Length == 0 ? null : new object[] { null };
			IEnumerator tRoutine = (IEnumerator)tMethod.Invoke(this, tArguments);
			return StartCoroutine(tRoutine, methodName);
		}

		private Coroutine StartCoroutine(IEnumerator pRoutine, string pMethodName)
		{
			if (!gameObject.activeInHierarchy || !gameObject.mInScene)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine tCoroutine = new Coroutine(pRoutine, pMethodName);
			mCoroutines.Add(tCoroutine);
			tCoroutine.Advance();
			return tCoroutine;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine tCoroutine in mCoroutines)
			{
				if (tCoroutine.mMethodName == methodName)
				{
					tCoroutine.mDone = true;
				}
			}
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine tCoroutine in mCoroutines)
			{
				tCoroutine.mDone = true;
			}
		}
	}
}
