// Stand-in for the phone's native dialogs and plug-ins (parental gate, alert views, web views, mail and social sharing, photo album, local notifications).
using System;
using UnityEngine;

public static class NativePhone
{
	/// <summary>
	/// What the grown-up answers at the parental gate from now on, as the host's user (`gate pass`) or a
	/// test sets it; declined until set. Alerts are always cancelled; sharing and the photo album are
	/// never available.
	/// </summary>
	public static bool ParentalGatePassed;

	public static void ParentalGateShow(Action<bool> pOnFinished)
	{
		Debug.Log("NativePhone: parental gate " + (ParentalGatePassed ? "passed" : "declined"));
		pOnFinished(ParentalGatePassed);
	}

	/// <summary>
	/// Answers true when the first button was chosen.
	/// </summary>
	public static void AlertViewShow(string pTitle, string pMessage, string pButton1, string pButton2, Action<bool> pOnClosed)
	{
		Debug.Log("NativePhone: alert \"" + pTitle + "\" \"" + pMessage + "\" cancelled");
		pOnClosed(false);
	}

	public static void WebViewShow(string pPage)
	{
		Debug.Log("NativePhone: web view " + pPage + " not available");
	}

	public static void MoreAppsShow(bool pShow)
	{
		Debug.Log("NativePhone: more apps " + (pShow ? "shown" : "hidden") + " not available");
	}

	public static bool SharingIsAvailable
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// pService is "mail", "facebook" or "sinaweibo"; answers whether the content was sent.
	/// </summary>
	public static void ShareContent(string pService, string pImagePath, string pTitle, string pContent, string pToAddress, Action<bool> pOnFinished)
	{
		Debug.Log("NativePhone: share by " + pService + " \"" + pTitle + "\" not available");
		pOnFinished(false);
	}

	public static void PhotoAlbumSaveImage(string pPath, Action<bool> pOnFinished)
	{
		Debug.Log("NativePhone: save " + pPath + " to the photo album not available");
		pOnFinished(false);
	}

	public static void ScheduleLocalNotification(DateTime pFireDate, string pMessage)
	{
		Debug.Log("NativePhone: local notification at " + pFireDate.ToString("s") + ": " + pMessage);
	}

	public static void CancelLocalNotifications()
	{
		Debug.Log("NativePhone: local notifications cancelled");
	}
}
