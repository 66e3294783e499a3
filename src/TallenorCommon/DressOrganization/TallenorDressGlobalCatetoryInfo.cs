using UnityEngine;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// Where the character is placed (local position, uniform scale, turn angle) when a category is focused.
	/// </summary>
	public class TallenorDressGlobalCatetoryInfo
	{
		public Vector3 focusPos;
		public float focusScale;
		public float focusAngle;

		public TallenorDressGlobalCatetoryInfo(Vector3 pFocusPos, float pFocusScale, float pFocusAngle)
		{
			focusPos = pFocusPos;
			focusScale = pFocusScale;
			focusAngle = pFocusAngle;
		}
	}
}
