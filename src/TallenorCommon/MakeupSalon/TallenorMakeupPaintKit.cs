using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

namespace TallenorCommon.MakeupSalon
{
	public class TallenorMakeupPaintKit
	{
		public TallenorMakeupPaintKit(GameObject pTarget) { }
		public TallenorMakeupBrush CurrentBrush { get; set; }
		public TallenorMakeupMask CurrentPaintMask { get; set; }
		public TallenorMakeupPattern CurrentPattern { get; set; }
		public bool IsEraseMode { get; set; }
		public void Paint(Vector2 pUV) { }
		public void PaintEnd() { }
		public void Reset() { }
		public void ResetCurrentLayer() { }
		public void SetCurrentCanvasLayer(int pLayerId) { }
	}
}
