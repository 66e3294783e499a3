// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>A folder "persistent" under the working directory.</summary>
		public static string persistentDataPath
		{
			get { return Folder("persistent"); }
		}

		/// <summary>A folder "cache" under the working directory.</summary>
		public static string temporaryCachePath
		{
			get { return Folder("cache"); }
		}

		public static RuntimePlatform platform
		{
			get { return RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>Levels are engine scenes that are not here: loading one only clears the scene.</summary>
		public static void LoadLevel(string name)
		{
			HostLoop.UnloadScene();
		}

		public static void Quit()
		{
			HostLoop.QuitRequested = true;
		}

		/// <summary>Writes a blank PNG of the screen's size: nothing is rendered.</summary>
		public static void CaptureScreenshot(string filename)
		{
			Texture2D tScreen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
			File.WriteAllBytes(filename, tScreen.EncodeToPNG());
		}

		private static string Folder(string pName)
		{
			string tPath = Path.Combine(Directory.GetCurrentDirectory(), pName);
			Directory.CreateDirectory(tPath);
			return tPath;
		}
	}
}
