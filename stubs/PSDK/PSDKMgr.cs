// Stand-in for the TabTale PSDK plug-in (TabTale.Plugins.PSDK), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace TabTale.Plugins.PSDK
{
	public class PSDKMgr
	{
		public static PSDKMgr Instance { get; set; }
		public bool OnBackPressed() { return default(bool); }
	}
}
