using System.Collections;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	public static class TallenorGlobalDefs
	{
		private static bool mSettingsMusicIsOn = true;

		/// <summary>
		/// The player's music and sound setting, shared by every scene.
		/// </summary>
		public static bool Settings_MusicIsOn
		{
			get
			{
				return mSettingsMusicIsOn;
			}
			set
			{
				mSettingsMusicIsOn = value;
			}
		}

		public static GameObject AddChild(GameObject pParent, GameObject pPrefab)
		{
			return AddChild(pParent, null, pPrefab);
		}

		/// <summary>
		/// Instantiates the prefab under the parent with the prefab's own local placement and the
		/// parent's layer, named pName (or the prefab's name). No prefab gives no child (null).
		/// </summary>
		public static GameObject AddChild(GameObject pParent, string pName, GameObject pPrefab)
		{
			if (pPrefab == null)
			{
				return null;
			}
			GameObject tChild = Object.Instantiate(pPrefab) as GameObject;
			tChild.name = string.IsNullOrEmpty(pName) ? pPrefab.name : pName;
			if (pParent != null)
			{
				Transform tPrefabTrans = pPrefab.transform;
				Transform tChildTrans = tChild.transform;
				tChildTrans.parent = pParent.transform;
				tChildTrans.localPosition = tPrefabTrans.localPosition;
				tChildTrans.localRotation = tPrefabTrans.localRotation;
				tChildTrans.localScale = tPrefabTrans.localScale;
				tChild.layer = pParent.layer;
			}
			return tChild;
		}

		/// <summary>
		/// Lets the engine drop assets nothing refers to any more, then collects garbage.
		/// </summary>
		public static IEnumerator CleanUnusedAssets()
		{
			yield return Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}

		/// <summary>
		/// The first T on the object or on one of its parents.
		/// </summary>
		public static T FindInParents<T>(GameObject pGo) where T : Component
		{
			if (pGo == null)
			{
				return null;
			}
			Transform tTrans = pGo.transform;
			while (tTrans != null)
			{
				T tComponent = tTrans.GetComponent<T>();
				if (tComponent != null)
				{
					return tComponent;
				}
				tTrans = tTrans.parent;
			}
			return null;
		}

		/// <summary>
		/// An angle in degrees brought into (-180, 180].
		/// </summary>
		public static float WrapAngle(float pAngle)
		{
			pAngle %= 360f;
			if (pAngle > 180f)
			{
				pAngle -= 360f;
			}
			else if (pAngle <= -180f)
			{
				pAngle += 360f;
			}
			return pAngle;
		}

		/// <summary>
		/// The world point under a screen point whose world z is pZ.
		/// </summary>
		public static Vector3 GetWorldPos(Camera pCamera, Vector2 pScreenPos, float pZ)
		{
			Vector3 tNear = pCamera.ScreenToWorldPoint(new Vector3(pScreenPos.x, pScreenPos.y, 1f));
			Vector3 tFar = pCamera.ScreenToWorldPoint(new Vector3(pScreenPos.x, pScreenPos.y, 2f));
			Vector3 tDirection = tFar - tNear;
			if (tDirection.z == 0f)
			{
				return new Vector3(tNear.x, tNear.y, pZ);
			}
			return tNear + tDirection * ((pZ - tNear.z) / tDirection.z);
		}

		/// <summary>
		/// Crops the texture's uv rect, centred, so that the texture fills its widget (size times
		/// scale) without being stretched.
		/// </summary>
		public static void NormalizeUITextureUVRect(UITexture pTexture)
		{
			Texture tTexture = pTexture.mainTexture;
			Vector3 tScale = pTexture.transform.localScale;
			float tWidgetWidth = System.Math.Abs(pTexture.width * tScale.x);
			float tWidgetHeight = System.Math.Abs(pTexture.height * tScale.y);
			if (tTexture == null || tTexture.width <= 0 || tTexture.height <= 0 || tWidgetWidth <= 0f || tWidgetHeight <= 0f)
			{
				pTexture.uvRect = new Rect(0f, 0f, 1f, 1f);
				return;
			}
			float tWidgetAspect = tWidgetWidth / tWidgetHeight;
			float tTextureAspect = (float)tTexture.width / tTexture.height;
			if (tTextureAspect > tWidgetAspect)
			{
				float tWidth = tWidgetAspect / tTextureAspect;
				pTexture.uvRect = new Rect((1f - tWidth) / 2f, 0f, tWidth, 1f);
			}
			else
			{
				float tHeight = tTextureAspect / tWidgetAspect;
				pTexture.uvRect = new Rect(0f, (1f - tHeight) / 2f, 1f, tHeight);
			}
		}

		/// <summary>
		/// The object under a screen point seen by the camera, if its layer is in the mask.
		/// </summary>
		public static GameObject PickObject(Camera pCamera, Vector2 pScreenPos, int pLayerMask)
		{
			Ray tRay = pCamera.ScreenPointToRay(new Vector3(pScreenPos.x, pScreenPos.y, 0f));
			RaycastHit tHit;
			if (!Physics.Raycast(tRay, out tHit) || tHit.transform == null)
			{
				return null;
			}
			GameObject tObject = tHit.transform.gameObject;
			if ((pLayerMask & (1 << tObject.layer)) == 0)
			{
				return null;
			}
			return tObject;
		}
	}
}
