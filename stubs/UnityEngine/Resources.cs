// Stand-in for the Unity engine (UnityEngine), which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>
	/// Loads from the Resources folder beside the game: "name.prefab" is a prefab, any other "name.ext" a
	/// TextAsset; any other name is art and answers a blank placeholder of the asked type.
	/// </summary>
	public static class Resources
	{
		private static string sFolder;
		private static Dictionary<string, Object> sLoaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static Object Load(string path, Type systemTypeInstance)
		{
			string tKey = path + "|" + systemTypeInstance.FullName;
			Object tAsset;
			if (sLoaded.TryGetValue(tKey, out tAsset) && Object.IsAlive(tAsset))
			{
				return tAsset;
			}
			tAsset = LoadFile(path, systemTypeInstance);
			if (ReferenceEquals(tAsset, null))
			{
				// A path with no matching file answers a blank placeholder of the asked type, and
				// that placeholder is cached. Unity's Resources.Load returns null for a missing
				// asset.
				tAsset = Placeholder(path, systemTypeInstance);
			}
			sLoaded[tKey] = tAsset;
			return tAsset;
		}

		/// <summary>
		/// This does nothing in this stub, while Unity unloads the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload)
		{
		}

		public static AsyncOperation UnloadUnusedAssets()
		{
			// This answers a new operation without unloading anything, while Unity unloads the
			// assets that nothing references.
			return new AsyncOperation();
		}

		internal static void Clear()
		{
			sLoaded.Clear();
		}

		/// <summary>The Resources folder beside the game's assemblies.</summary>
		internal static string Folder
		{
			get
			{
				if (sFolder == null)
				{
					List<string> tPlaces = new List<string>();
					tPlaces.Add(AppDomain.CurrentDomain.BaseDirectory);
					foreach (Assembly tAssembly in AppDomain.CurrentDomain.GetAssemblies())
					{
						if (!tAssembly.IsDynamic && !string.IsNullOrEmpty(tAssembly.Location))
						{
							tPlaces.Add(Path.GetDirectoryName(tAssembly.Location));
						}
					}
					tPlaces.Add(Directory.GetCurrentDirectory());
					foreach (string tPlace in tPlaces)
					{
						string tFolder = Path.Combine(tPlace, "Resources");
						if (Directory.Exists(tFolder))
						{
							sFolder = tFolder;
							break;
						}
					}
					if (sFolder == null)
					{
						sFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources");
					}
				}
				return sFolder;
			}
		}

		private static Object LoadFile(string pPath, Type pType)
		{
			string tFile = FindFile(pPath);
			if (tFile == null)
			{
				return null;
			}
			string tExtension = Path.GetExtension(tFile).ToLowerInvariant();
			if (tExtension == ".prefab")
			{
				GameObject tPrefab = LoadPrefab(pPath, tFile);
				if (pType.IsAssignableFrom(typeof(GameObject)))
				{
					return tPrefab;
				}
				if (typeof(Component).IsAssignableFrom(pType))
				{
					return tPrefab.GetComponent(pType);
				}
				return null;
			}
			if (pType.IsAssignableFrom(typeof(TextAsset)))
			{
				TextAsset tText = new TextAsset();
				tText.name = Path.GetFileName(pPath);
				tText.mBytes = File.ReadAllBytes(tFile);
				tText.mText = Encoding.UTF8.GetString(tText.mBytes).TrimStart('\uFEFF');
				return tText;
			}
			return null;
		}

		private static string FindFile(string pPath)
		{
			string tBase = Path.Combine(Folder, pPath.Replace('/', Path.DirectorySeparatorChar));
			string tDirectory = Path.GetDirectoryName(tBase);
			if (File.Exists(tBase + ".prefab"))
			{
				return tBase + ".prefab";
			}
			if (!Directory.Exists(tDirectory))
			{
				return null;
			}
			string[] tFiles = Directory.GetFiles(tDirectory, Path.GetFileName(tBase) + ".*");
			foreach (string tFile in tFiles)
			{
				if (Path.GetFileNameWithoutExtension(tFile) == Path.GetFileName(tBase))
				{
					return tFile;
				}
			}
			return null;
		}

		private static GameObject LoadPrefab(string pPath, string pFile)
		{
			string tKey = pPath + "|prefab";
			Object tLoaded;
			if (sLoaded.TryGetValue(tKey, out tLoaded))
			{
				return (GameObject)tLoaded;
			}
			GameObject tPrefab = PrefabReader.Read(File.ReadAllText(pFile), pPath);
			sLoaded[tKey] = tPrefab;
			return tPrefab;
		}

		/// <summary>
		/// Art that is not here: a blank asset of the asked type named after the path; a model or an
		/// untyped name answers a blank placeholder GameObject outside the scene.
		/// </summary>
		private static Object Placeholder(string pPath, Type pType)
		{
			string tName = Path.GetFileName(pPath);
			if (pType.IsAssignableFrom(typeof(GameObject)) || typeof(Component).IsAssignableFrom(pType))
			{
				GameObject tObject = new GameObject(tName, false);
				tObject.mPlaceholder = true;
				if (typeof(Component).IsAssignableFrom(pType))
				{
					return tObject.GetComponent(pType);
				}
				return tObject;
			}
			if (pType == typeof(Texture))
			{
				pType = typeof(Texture2D);
			}
			if (pType.IsAbstract)
			{
				return null;
			}
			Object tAsset = (Object)Activator.CreateInstance(pType, true);
			tAsset.name = tName;
			return tAsset;
		}
	}
}
