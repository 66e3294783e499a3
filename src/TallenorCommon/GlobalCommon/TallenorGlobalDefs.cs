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
	public static class TallenorGlobalDefs
	{
		public static GameObject AddChild(GameObject pParent, GameObject pPrefab) { return default(GameObject); }
		public static GameObject AddChild(GameObject pParent, string pName, GameObject pPrefab) { return default(GameObject); }
		public static IEnumerator CleanUnusedAssets() { return default(IEnumerator); }
		public static T FindInParents<T>(GameObject pGo) where T : Component { return default(T); }
		public static Vector3 GetWorldPos(Camera pCamera, Vector2 pScreenPos, float pZ) { return default(Vector3); }
		public static void NormalizeUITextureUVRect(UITexture pTexture) { }
		public static bool Settings_MusicIsOn { get; set; }
		public static float WrapAngle(float pAngle) { return default(float); }
		public static GameObject PickObject(Camera pCamera, Vector2 pScreenPos, int pLayerMask) { return default(GameObject); }
	}
}
