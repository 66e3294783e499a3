using System.Collections.Generic;
using System.Reflection;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using UnityEngine;
using Xunit;

public class SceneFrameworkTests : System.IDisposable
{
	/// <summary>
	/// A scene that owns a UI part, listens to taps and notes each step of its life.
	/// </summary>
	private class RecordingSceneManager : TallenorSceneManagerBase
	{
		public List<string> mSteps = new List<string>();

		public Transform UiRootTrans
		{
			get
			{
				return mUiRootTrans;
			}
		}

		public void End()
		{
			PlayEnd();
		}

		protected override void Init()
		{
			base.Init();
			mSteps.Add("Init");
		}

		protected override void InitSceneElementTypes()
		{
			mOwnedSceneElementTypes |= SceneElementType.UI;
		}

		protected override void InitSceneGestureTypes()
		{
			mValidGestureTypes |= TallenorGestureType.Tap;
		}

		protected override void InitUI()
		{
			mSteps.Add("InitUI");
		}

		protected override void PlayStart()
		{
			mSteps.Add("PlayStart");
		}

		protected override bool ProcessSceneTapAfterBase(TapGesture pTapGesture)
		{
			mSteps.Add("Tap");
			return true;
		}

		protected override void CleanUI()
		{
			mSteps.Add("CleanUI");
		}
	}

	/// <summary>
	/// A fresh world and fresh game data (GameData is a plain static that Init fills once).
	/// </summary>
	private static void ResetWorld()
	{
		HostLoop.Reset();
		typeof(GameData).GetField("mSharedInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	public void Dispose()
	{
		ResetWorld();
	}

	private static GameMainController Boot()
	{
		ResetWorld();
		GameObject tMainObj = new GameObject("GameMainController");
		tMainObj.AddComponent<AudioSource>();
		GameObject tGestureObj = new GameObject("FingerGestures");
		tGestureObj.transform.parent = tMainObj.transform;
		tGestureObj.AddComponent<FingerGestures>();
		tMainObj.AddComponent<GameMainController>();
		new GameObject("GameStoreController").AddComponent<GameStoreController>();
		HostLoop.Run(2f);
		return GameMainController.SharedController;
	}

	private static T FindButton<T>(Transform pRoot, GameButtonId pButtonId) where T : Component, IGameUIButtonIdentifier
	{
		foreach (T tButton in pRoot.GetComponentsInChildren<T>(true))
		{
			if (tButton.ButtonId == pButtonId)
			{
				return tButton;
			}
		}
		return null;
	}

	private static void Click(GameObject pButton)
	{
		pButton.SendMessage("OnPress", true);
		pButton.SendMessage("OnPress", false);
		pButton.SendMessage("OnClick");
		HostLoop.Step();
	}

	[Fact]
	public void CoverSceneIsBuiltAndPlayedAndItsMusicSwitchWorks()
	{
		GameMainController tController = Boot();

		Assert.Equal(GameSceneId.Main, tController.CurSceneId);
		GameMainSceneManager tCover = tController.GetComponentInChildren<GameMainSceneManager>();
		Assert.NotNull(tCover);

		Transform tUiRoot = GameObject.FindWithTag("UI_Root").transform;
		GameUISpriteIDButton tStart = FindButton<GameUISpriteIDButton>(tUiRoot, GameButtonId.Main_Start);
		Assert.NotNull(tStart);
		Assert.True(tStart.gameObject.activeInHierarchy);
		Assert.True(tStart.GetComponent<TallenorUITransitionPlayer>().IsShowed);

		GameUISwitchSpriteIDButton tMusic = FindButton<GameUISwitchSpriteIDButton>(tUiRoot, GameButtonId.Common_Music);
		Click(tMusic.gameObject);
		Assert.False(tController.MusicIsOn);
		Assert.False(tMusic.IsOn);
		Click(tMusic.gameObject);
		Assert.True(TallenorGlobalDefs.Settings_MusicIsOn);
		Assert.True(tMusic.IsOn);
	}

	[Fact]
	public void SceneRunsItsLifeCycleAndGetsTapsOnlyWhilePlaying()
	{
		GameMainController tController = Boot();
		Transform tControllerUiRoot = GameObject.FindWithTag("UI_Root").transform;

		GameObject tSceneObj = new GameObject("scene_manager_recording");
		new GameObject("UI").transform.parent = tSceneObj.transform;
		tSceneObj.transform.parent = tController.transform;
		RecordingSceneManager tScene = tSceneObj.AddComponent<RecordingSceneManager>();
		tScene.MainController = tController;
		HostLoop.Run(0.5f);

		Assert.Equal(new[] { "Init", "InitUI", "PlayStart" }, tScene.mSteps.ToArray());
		Assert.Same(tControllerUiRoot, tScene.UiRootTrans.parent);

		FingerGestures.DeliverTap(tSceneObj, new Vector2(10f, 10f));
		Assert.Equal("Tap", tScene.mSteps[3]);

		tScene.End();
		HostLoop.Run(0.5f);
		FingerGestures.DeliverTap(tSceneObj, new Vector2(10f, 10f));

		Assert.Equal(new[] { "Init", "InitUI", "PlayStart", "Tap", "CleanUI" }, tScene.mSteps.ToArray());
		Assert.Equal(GameSceneId.Main, tController.CurSceneId);
	}
}
