using UnityEngine;

/// <summary>
/// The content of a phone message popup: of its children named after a message type
/// ("msg_FirstNew", "msg_Invitation", ...) only the one of PopupMessageType is shown.
/// </summary>
public class GameUiInvitationAutoController : MonoBehaviour
{
	private PopupMessageTypes mPopupMessageType;

	public PopupMessageTypes PopupMessageType
	{
		get
		{
			return mPopupMessageType;
		}
		set
		{
			mPopupMessageType = value;
			string tName = value.ToString();
			foreach (Transform tChild in GetComponentsInChildren<Transform>(true))
			{
				if (tChild.name.StartsWith("msg_"))
				{
					tChild.gameObject.SetActive(tChild.name == tName);
				}
			}
		}
	}
}
