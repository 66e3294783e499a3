using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// What differs from one device to another: its id, its class (low / high end) and the
	/// resources made for that class.
	/// </summary>
	public static class TallenorPlatformSpecialSettings
	{
		private const string LowEndResourceSuffix = "_low";

		private static string mUUID;

		/// <summary>
		/// A stable id of this device, derived from the machine's name.
		/// </summary>
		public static string UUID
		{
			get
			{
				if (mUUID == null)
				{
					using (MD5 tMd5 = MD5.Create())
					{
						byte[] tHash = tMd5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
						mUUID = new Guid(tHash).ToString("N");
					}
				}
				return mUUID;
			}
		}

		/// <summary>
		/// The file extension of images the game writes (screenshots are PNG).
		/// </summary>
		public static string DefaultImageFormat
		{
			get
			{
				return "png";
			}
		}

		public static bool IsLowEndDevice
		{
			get
			{
				return Environment.ProcessorCount < 2;
			}
		}

		public static bool IsHighEndDevice
		{
			get
			{
				return Environment.ProcessorCount >= 4;
			}
		}

		/// <summary>
		/// Loads the resource made for this device's class: on a low-end device the "_low" variant
		/// when there is one, else the resource itself.
		/// </summary>
		public static T LoadResourceMatchDevice<T>(string pResourceName) where T : UnityEngine.Object
		{
			if (IsLowEndDevice)
			{
				T tLowEndResource = Resources.Load<T>(pResourceName + LowEndResourceSuffix);
				if (tLowEndResource != null)
				{
					return tLowEndResource;
				}
			}
			return Resources.Load<T>(pResourceName);
		}
	}
}
