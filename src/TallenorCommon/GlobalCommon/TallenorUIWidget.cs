using System;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A touchable UI element: NGUI's OnPress / OnClick messages on its object are raised as
	/// onWidgetPressed / onWidgetClicked. It shows its data (T) and its pressed state.
	/// </summary>
	public abstract class TallenorUIWidget<T> : MonoBehaviour
	{
		public event Action<TallenorUIWidget<T>> onWidgetClicked;
		public event Action<TallenorUIWidget<T>, bool> onWidgetPressed;

		private T mButtonData;
		private bool mPressed;

		public T ButtonData
		{
			get
			{
				return mButtonData;
			}
			set
			{
				mButtonData = value;
				UpdateWidgetLook();
			}
		}

		public bool Pressed
		{
			get
			{
				return mPressed;
			}
			set
			{
				mPressed = value;
				UpdateWidgetLook();
			}
		}

		/// <summary>
		/// Shows ButtonData and the current state on the widget's sprites.
		/// </summary>
		protected virtual void UpdateWidgetLook()
		{
		}

		/// <summary>
		/// Shows the sprite pSpriteName on the widget's sprite; no name keeps the sprite shown.
		/// </summary>
		protected void ShowSprite(string pSpriteName)
		{
			UISprite tSprite = GetComponentInChildren<UISprite>();
			if (tSprite != null && !string.IsNullOrEmpty(pSpriteName))
			{
				tSprite.spriteName = pSpriteName;
			}
		}

		/// <summary>
		/// Shows or hides the child pName (a badge such as "Lock" or "Select"), where there is one.
		/// </summary>
		protected void ShowChild(string pName, bool pShow)
		{
			Transform tChild = transform.Find(pName);
			if (tChild != null)
			{
				tChild.gameObject.SetActive(pShow);
			}
		}

		protected virtual void OnPress(bool pIsDown)
		{
			if (onWidgetPressed != null)
			{
				onWidgetPressed(this, pIsDown);
			}
		}

		protected virtual void OnClick()
		{
			if (onWidgetClicked != null)
			{
				onWidgetClicked(this);
			}
		}
	}
}
