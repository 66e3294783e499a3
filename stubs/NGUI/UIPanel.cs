// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

/// <summary>
/// Clips its widgets to baseClipRegion (centre x, y and size z, w), moved by clipOffset.
/// </summary>
public class UIPanel : UIRect
{
	public Vector4 baseClipRegion { get; set; }
	public Vector2 clipOffset { get; set; }
}
