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
	public abstract class TallenorUIWidget<T> : MonoBehaviour
	{
		public bool Pressed { get; set; }
		public event Action<TallenorUIWidget<T>> onWidgetClicked;
		public event Action<TallenorUIWidget<T>, bool> onWidgetPressed;
	}
}
