// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return default(Coroutine); }
		public Coroutine StartCoroutine(string methodName) { return default(Coroutine); }
		public void StopCoroutine(string methodName) { }
	}
}
