using UnityEngine;

/// <summary>
/// The photo of the photo preview popup: the texture is shown by the UITexture on this object.
/// </summary>
public class GameUIPopupPhotoContent : MonoBehaviour
{
	public Texture TextureContent
	{
		get
		{
			return GetComponent<UITexture>().mainTexture;
		}
		set
		{
			GetComponent<UITexture>().mainTexture = value;
		}
	}
}
