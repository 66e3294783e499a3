// Stand-in for the Unity engine (UnityEngine): the player loop that Unity runs, stepped here by the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Steps the engine frame by frame (a fixed 1/30 s), keeps the scene's objects, and passes on what the
	/// host feeds in: the object under the pointer, key presses, pause and quit.
	/// </summary>
	public static class HostLoop
	{
		public const float FrameTime = 1f / 30f;

		private static List<GameObject> sObjects = new List<GameObject>();
		private static List<Object> sPendingDestroys = new List<Object>();
		private static Dictionary<string, MethodInfo[]> sMessages = new Dictionary<string, MethodInfo[]>();
		private static List<KeyCode> sKeysPressed = new List<KeyCode>();
		internal static List<KeyCode> sKeysDown = new List<KeyCode>();
		internal static GameObject sPointed;
		internal static float sTime;
		internal static float sRealTime;
		internal static float sDeltaTime;
		internal static float sTimeScale = 1f;
		internal static int sFrame;

		/// <summary>True once the game called Application.Quit().</summary>
		public static bool QuitRequested { get; internal set; }

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, end-of-frame coroutines, destroys.</summary>
		public static void Step()
		{
			sFrame++;
			sDeltaTime = FrameTime * sTimeScale;
			sTime += sDeltaTime;
			sRealTime += FrameTime;
			sKeysDown = sKeysPressed;
			sKeysPressed = new List<KeyCode>();

			List<MonoBehaviour> tBehaviours = LiveBehaviours();
			foreach (MonoBehaviour tBehaviour in tBehaviours)
			{
				if (tBehaviour.mEnabledState && !tBehaviour.mStarted && !tBehaviour.mDestroyed)
				{
					tBehaviour.mStarted = true;
					IEnumerator tRoutine = Call(tBehaviour, "Start", null, false) as IEnumerator;
					if (tRoutine != null)
					{
						tBehaviour.StartCoroutine(tRoutine);
					}
				}
			}
			CallAll(tBehaviours, "Update");
			ResumeCoroutines(LiveBehaviours(), false);
			CallAll(LiveBehaviours(), "LateUpdate");
			ResumeCoroutines(LiveBehaviours(), true);
			DestroyPending();
		}

		/// <summary>Steps frames for that many seconds of game time (at least one frame).</summary>
		public static void Run(float pSeconds)
		{
			int tFrames = Math.Max(1, (int)Math.Ceiling(pSeconds / FrameTime - 0.001f));
			for (int i = 0; i < tFrames; i++)
			{
				Step();
			}
		}

		/// <summary>A fresh install: no objects, time 0, no saved or kept PlayerPrefs.</summary>
		public static void Reset()
		{
			Relaunch();
			PlayerPrefs.DeleteAll();
			PlayerPrefs.Save();
		}

		/// <summary>The app quit and started again: no objects, time 0; saved PlayerPrefs are read back at first use.</summary>
		public static void Relaunch()
		{
			foreach (GameObject tObject in sObjects)
			{
				tObject.mDestroyed = true;
				foreach (Component tComponent in tObject.mComponents)
				{
					tComponent.mDestroyed = true;
				}
			}
			sObjects.Clear();
			sPendingDestroys.Clear();
			sKeysPressed.Clear();
			sKeysDown.Clear();
			sPointed = null;
			sTime = 0f;
			sRealTime = 0f;
			sDeltaTime = 0f;
			sTimeScale = 1f;
			sFrame = 0;
			QuitRequested = false;
			PlayerPrefs.Unload();
			Resources.Clear();
			Random.InitState(0);
		}

		/// <summary>Sets the object under the pointer or finger: picking hits only it (null = nothing).</summary>
		public static void PointAt(GameObject pTarget)
		{
			sPointed = pTarget;
		}

		/// <summary>The newest active object of that name in the scene, or null; no placeholder is made.</summary>
		public static GameObject FindActive(string pName)
		{
			for (int i = sObjects.Count - 1; i >= 0; i--)
			{
				GameObject tObject = sObjects[i];
				if (!tObject.mDestroyed && tObject.name == pName && tObject.activeInHierarchy)
				{
					return tObject;
				}
			}
			return null;
		}

		/// <summary>The active objects of the scene, oldest first, without blank placeholders.</summary>
		public static List<GameObject> ShownObjects()
		{
			List<GameObject> tObjects = SceneObjects();
			tObjects.RemoveAll(IsHidden);
			return tObjects;
		}

		private static bool IsHidden(GameObject pObject)
		{
			return pObject.mPlaceholder || !pObject.activeInHierarchy;
		}

		/// <summary>True when one of the object's scripts has that message (as SendMessage would call it).</summary>
		public static bool TakesMessage(GameObject pObject, string pMessage)
		{
			foreach (Component tComponent in pObject.mComponents)
			{
				if (tComponent is MonoBehaviour && FindMessage(tComponent.GetType(), pMessage, false) != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Makes Input.GetKeyDown(pKey) true during the next frame.</summary>
		public static void PressKey(KeyCode pKey)
		{
			sKeysPressed.Add(pKey);
		}

		/// <summary>Sends OnApplicationPause(pPaused) to every live script.</summary>
		public static void Pause(bool pPaused)
		{
			foreach (MonoBehaviour tBehaviour in LiveBehaviours())
			{
				if (tBehaviour.mEnabledState)
				{
					Call(tBehaviour, "OnApplicationPause", pPaused, true);
				}
			}
		}

		internal static void Register(GameObject pObject)
		{
			sObjects.Add(pObject);
		}

		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> tObjects = new List<GameObject>();
			foreach (GameObject tObject in sObjects)
			{
				if (!tObject.mDestroyed)
				{
					tObjects.Add(tObject);
				}
			}
			return tObjects;
		}

		internal static GameObject Placeholder(string pName, string pTag)
		{
			GameObject tObject = new GameObject(pName);
			tObject.mPlaceholder = true;
			tObject.mKeepOnLoad = true;
			if (pTag != null)
			{
				tObject.tag = pTag;
			}
			return tObject;
		}

		private static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> tBehaviours = new List<MonoBehaviour>();
			foreach (GameObject tObject in sObjects)
			{
				if (tObject.mDestroyed)
				{
					continue;
				}
				foreach (Component tComponent in tObject.mComponents)
				{
					MonoBehaviour tBehaviour = tComponent as MonoBehaviour;
					if (tBehaviour != null)
					{
						tBehaviours.Add(tBehaviour);
					}
				}
			}
			return tBehaviours;
		}

		private static void CallAll(List<MonoBehaviour> pBehaviours, string pMessage)
		{
			foreach (MonoBehaviour tBehaviour in pBehaviours)
			{
				if (tBehaviour.mEnabledState && tBehaviour.mStarted && !tBehaviour.mDestroyed)
				{
					Call(tBehaviour, pMessage, null, false);
				}
			}
		}

		private static void ResumeCoroutines(List<MonoBehaviour> pBehaviours, bool pEndOfFrame)
		{
			foreach (MonoBehaviour tBehaviour in pBehaviours)
			{
				if (tBehaviour.mCoroutines.Count == 0)
				{
					continue;
				}
				foreach (Coroutine tCoroutine in tBehaviour.mCoroutines.ToArray())
				{
					if (!tCoroutine.mDone && !tBehaviour.mDestroyed && tCoroutine.IsReady(pEndOfFrame))
					{
						tCoroutine.Advance();
					}
				}
				tBehaviour.mCoroutines.RemoveAll(IsDone);
			}
		}

		private static bool IsDone(Coroutine pCoroutine)
		{
			return pCoroutine.mDone;
		}

		/// <summary>
		/// Brings every component of the object and its children in line with its active state: Awake the
		/// first time it is active, OnEnable/OnDisable when that changes, coroutines stop when inactive.
		/// </summary>
		internal static void Refresh(GameObject pObject)
		{
			foreach (Component tComponent in pObject.mComponents.ToArray())
			{
				Refresh(tComponent);
			}
			foreach (Transform tChild in pObject.mTransform.mChildren.ToArray())
			{
				Refresh(tChild.mGameObject);
			}
		}

		internal static void Refresh(Component pComponent)
		{
			GameObject tObject = pComponent.mGameObject;
			if (pComponent.mDestroyed || tObject.mDestroyed)
			{
				return;
			}
			bool tActive = tObject.mInScene && tObject.activeInHierarchy;
			MonoBehaviour tBehaviour = pComponent as MonoBehaviour;
			if (tActive && !pComponent.mAwoken)
			{
				pComponent.mAwoken = true;
				pComponent.OnEngineAwake();
				if (tBehaviour != null)
				{
					Call(tBehaviour, "Awake", null, false);
				}
				if (pComponent.mDestroyed)
				{
					return;
				}
				tActive = tObject.mInScene && tObject.activeInHierarchy;
			}
			Behaviour tSwitchable = pComponent as Behaviour;
			bool tLive = tActive && (tSwitchable == null || tSwitchable.mEnabled);
			if (tLive != pComponent.mEnabledState)
			{
				pComponent.mEnabledState = tLive;
				if (tBehaviour != null)
				{
					Call(tBehaviour, tLive ? "OnEnable" : "OnDisable", null, false);
				}
			}
			if (!tActive && tBehaviour != null)
			{
				tBehaviour.StopAllCoroutines();
			}
		}

		internal static void SendMessage(GameObject pObject, string pMessage, object pValue, bool pHasValue)
		{
			foreach (Component tComponent in pObject.mComponents.ToArray())
			{
				MonoBehaviour tBehaviour = tComponent as MonoBehaviour;
				if (tBehaviour != null && !tBehaviour.mDestroyed)
				{
					Call(tBehaviour, pMessage, pValue, pHasValue);
				}
			}
		}

		/// <summary>
		/// Calls a Unity message (public or private, declared on the script's class or a base) with or
		/// without its one argument; an exception is logged and answered with null.
		/// </summary>
		internal static object Call(MonoBehaviour pBehaviour, string pMessage, object pValue, bool pHasValue)
		{
			MethodInfo tMethod = FindMessage(pBehaviour.GetType(), pMessage, pHasValue);
			if (tMethod == null)
			{
				return null;
			}
			object[] tArguments = null;
			if (tMethod.GetParameters().Length == 1)
			{
				if (!pHasValue)
				{
					return null;
				}
				tArguments = new object[] { pValue };
			}
			try
			{
				return tMethod.Invoke(pBehaviour, tArguments);
			}
			catch (TargetInvocationException tException)
			{
				LogException(tException.InnerException);
			}
			catch (ArgumentException tException)
			{
				LogException(tException);
			}
			return null;
		}

		internal static MethodInfo FindMessage(Type pType, string pMessage, bool pWithValue)
		{
			string tKey = pType.FullName + ":" + pMessage;
			MethodInfo[] tMethods;
			if (!sMessages.TryGetValue(tKey, out tMethods))
			{
				List<MethodInfo> tFound = new List<MethodInfo>();
				for (Type tType = pType; tType != null && tType != typeof(MonoBehaviour); tType = tType.BaseType)
				{
					BindingFlags tFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
					foreach (MethodInfo tMethod in tType.GetMethods(tFlags))
					{
						if (tMethod.Name == pMessage && tMethod.GetParameters().Length <= 1 && !tMethod.IsGenericMethodDefinition)
						{
							tFound.Add(tMethod);
						}
					}
				}
				tMethods = tFound.ToArray();
				sMessages[tKey] = tMethods;
			}
			int tWanted = pWithValue ? 1 : 0;
			foreach (MethodInfo tMethod in tMethods)
			{
				if (tMethod.GetParameters().Length == tWanted)
				{
					return tMethod;
				}
			}
			return tMethods.Length > 0 ? tMethods[0] : null;
		}

		internal static void LogException(Exception pException)
		{
			Console.WriteLine(pException.ToString());
		}

		internal static void ScheduleDestroy(Object pObject)
		{
			if (!sPendingDestroys.Contains(pObject))
			{
				sPendingDestroys.Add(pObject);
			}
		}

		internal static void DestroyPending()
		{
			while (sPendingDestroys.Count > 0)
			{
				Object[] tObjects = sPendingDestroys.ToArray();
				sPendingDestroys.Clear();
				foreach (Object tObject in tObjects)
				{
					DestroyNow(tObject);
				}
			}
		}

		/// <summary>Destroys every root object not kept with DontDestroyOnLoad, at the end of the frame.</summary>
		internal static void UnloadScene()
		{
			foreach (GameObject tObject in SceneObjects())
			{
				if (ReferenceEquals(tObject.mTransform.mParent, null) && !tObject.mKeepOnLoad)
				{
					ScheduleDestroy(tObject);
				}
			}
		}

		private static void DestroyNow(Object pObject)
		{
			if (pObject.mDestroyed)
			{
				return;
			}
			GameObject tObject = pObject as GameObject;
			Component tComponent = pObject as Component;
			if (tObject != null)
			{
				if (!ReferenceEquals(tObject.mTransform.mParent, null))
				{
					tObject.mTransform.mParent.mChildren.Remove(tObject.mTransform);
				}
				DestroyTree(tObject);
			}
			else if (tComponent != null && !(tComponent is Transform))
			{
				DestroyComponent(tComponent);
				tComponent.mGameObject.mComponents.Remove(tComponent);
			}
			else if (tComponent == null)
			{
				pObject.mDestroyed = true;
			}
		}

		private static void DestroyTree(GameObject pObject)
		{
			foreach (Component tComponent in pObject.mComponents.ToArray())
			{
				DestroyComponent(tComponent);
			}
			foreach (Transform tChild in pObject.mTransform.mChildren.ToArray())
			{
				DestroyTree(tChild.mGameObject);
			}
			pObject.mDestroyed = true;
			sObjects.Remove(pObject);
		}

		private static void DestroyComponent(Component pComponent)
		{
			if (pComponent.mDestroyed)
			{
				return;
			}
			MonoBehaviour tBehaviour = pComponent as MonoBehaviour;
			if (tBehaviour != null)
			{
				tBehaviour.StopAllCoroutines();
				if (tBehaviour.mEnabledState)
				{
					tBehaviour.mEnabledState = false;
					Call(tBehaviour, "OnDisable", null, false);
				}
				if (tBehaviour.mAwoken)
				{
					Call(tBehaviour, "OnDestroy", null, false);
				}
			}
			pComponent.mDestroyed = true;
		}
	}
}
