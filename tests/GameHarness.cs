using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Boots the game on the engine loop as host/Program.cs does and delivers clicks the same way.
/// </summary>
public static class GameHarness
{
	/// <summary>A fresh install: the engine's world and the game's surviving singletons cleared.</summary>
	public static void Fresh()
	{
		HostLoop.Reset();
		ClearSingletons();
	}

	/// <summary>The app starts again on what was saved: the world and the singletons cleared, PlayerPrefs kept.</summary>
	public static void Relaunch()
	{
		HostLoop.Relaunch();
		ClearSingletons();
	}

	private static void ClearSingletons()
	{
		Assembly[] tAssemblies = new Assembly[] { typeof(GameMainController).Assembly, typeof(FingerGestures).Assembly };
		foreach (Assembly tAssembly in tAssemblies)
		{
			foreach (Type tType in tAssembly.GetTypes())
			{
				if (tType.ContainsGenericParameters)
				{
					continue;
				}
				foreach (FieldInfo tField in tType.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (tField.IsLiteral || tField.IsInitOnly)
					{
						continue;
					}
					if (tField.FieldType.IsAssignableFrom(tType) && tField.FieldType.IsClass || typeof(Delegate).IsAssignableFrom(tField.FieldType))
					{
						tField.SetValue(null, null);
					}
				}
			}
		}
		typeof(TallenorCommon.GlobalCommon.TallenorGlobalDefs).GetField("mSettingsMusicIsOn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
		NativePhone.ParentalGatePassed = false;
		AppStoreBilling.TestPurchaseSucceeds = false;
	}

	/// <summary>The boot objects of host/Program.cs, then about two seconds of frames.</summary>
	public static GameMainController Boot()
	{
		GameObject tMainObject = new GameObject("Main Controller");
		tMainObject.AddComponent<AudioSource>();
		GameObject tGestures = new GameObject("FingerGestures");
		tGestures.AddComponent<FingerGestures>();
		tGestures.transform.parent = tMainObject.transform;
		GameMainController tController = tMainObject.AddComponent<GameMainController>();
		new GameObject("Store Controller").AddComponent<GameStoreController>();
		HostLoop.Run(2f);
		return tController;
	}

	/// <summary>Clicks the newest active object of that name once it shows (within 10 s); false when it does not.</summary>
	public static bool Click(string pName)
	{
		GameObject tTarget = HostLoop.FindActive(pName);
		for (float t = 0f; tTarget == null && t < 10f; t += HostLoop.FrameTime)
		{
			HostLoop.Step();
			tTarget = HostLoop.FindActive(pName);
		}
		if (tTarget == null)
		{
			return false;
		}
		Click(tTarget);
		return true;
	}

	public static void Click(GameObject pTarget)
	{
		pTarget.SendMessage("OnPress", true);
		pTarget.SendMessage("OnPress", false);
		pTarget.SendMessage("OnClick");
		HostLoop.Step();
	}

	/// <summary>The back key, as the host sends it.</summary>
	public static void Back()
	{
		HostLoop.PressKey(KeyCode.Escape);
		HostLoop.Step();
	}

	/// <summary>Steps until that scene is current and its transition has finished; false after pMaxSeconds.</summary>
	public static bool WaitScene(GameSceneId pSceneId, float pMaxSeconds = 20f)
	{
		GameMainController tController = GameMainController.SharedController;
		for (float t = 0f; t < pMaxSeconds; t += HostLoop.FrameTime)
		{
			if (tController.CurSceneId == pSceneId && tController.SceneSwitchTransitionFinished)
			{
				HostLoop.Run(0.5f);
				return true;
			}
			HostLoop.Step();
		}
		return false;
	}

	/// <summary>Boots and goes from the cover to the map.</summary>
	public static GameMainController BootToMap()
	{
		GameMainController tController = Boot();
		Click("Main_Start");
		WaitScene(GameSceneId.Map);
		return tController;
	}
}
