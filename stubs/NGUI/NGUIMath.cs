// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

public static class NGUIMath
{
	/// <summary>World-space bounds of the active widgets under pTrans (each centred on its transform).</summary>
	public static Bounds CalculateAbsoluteWidgetBounds(Transform pTrans)
	{
		Bounds tBounds = new Bounds();
		UIWidget[] tWidgets = pTrans.GetComponentsInChildren<UIWidget>();
		if (tWidgets == null || tWidgets.Length == 0)
		{
			tBounds.center = pTrans.position;
			return tBounds;
		}
		Vector3 tMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		Vector3 tMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		for (int i = 0; i < tWidgets.Length; i++)
		{
			UIWidget tWidget = tWidgets[i];
			float tHalfWidth = tWidget.width * 0.5f;
			float tHalfHeight = tWidget.height * 0.5f;
			for (int tCorner = 0; tCorner < 4; tCorner++)
			{
				// This stub places the corners evenly around each widget's transform and ignores
				// its pivot, unlike NGUI, which places the corners by the widget's pivot.
				float tX = (tCorner & 1) == 0 ? -tHalfWidth : tHalfWidth;
				float tY = (tCorner & 2) == 0 ? -tHalfHeight : tHalfHeight;
				Vector3 tPoint = tWidget.transform.TransformPoint(new Vector3(tX, tY, 0f));
				tMin = new Vector3(System.Math.Min(tMin.x, tPoint.x), System.Math.Min(tMin.y, tPoint.y), System.Math.Min(tMin.z, tPoint.z));
				tMax = new Vector3(System.Math.Max(tMax.x, tPoint.x), System.Math.Max(tMax.y, tPoint.y), System.Math.Max(tMax.z, tPoint.z));
			}
		}
		tBounds.center = (tMin + tMax) * 0.5f;
		tBounds.size = tMax - tMin;
		return tBounds;
	}
}
