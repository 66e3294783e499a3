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
	public static class TallenorPlatformSpecialSettings
	{
		public static string DefaultImageFormat { get; set; }
		public static bool IsHighEndDevice { get; set; }
		public static bool IsLowEndDevice { get; set; }
		public static T LoadResourceMatchDevice<T>(string pResourceName) where T : UnityEngine.Object { return default(T); }
		public static string UUID { get; set; }
	}
}
