using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.GlobalCommon
{
	public class TallenorUITransitionPlayer : MonoBehaviour
	{
		public void Appear() { }
		public void Disappear() { }
		public bool IsHided { get; set; }
		public bool IsShowed { get; set; }
		public Func<float, Action, IEnumerator> appearCoroutneFunc;
		public Func<float, Action, IEnumerator> disappearCoroutneFunc;
		public event Action<TallenorUITransitionPlayer> onUIAppeared;
		public event Action<TallenorUITransitionPlayer> onUIDisappeared;
	}
}
