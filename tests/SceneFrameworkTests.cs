/*
 * Runs scene managers on a booted game. One test checks the cover scene's music button. The other
 * uses a recording subclass that logs each life-cycle hook, to show their order and that taps
 * reach the scene only between PlayStart and its end. Each test boots after GameHarness.Fresh, and
 * Dispose clears again so the booted singletons do not reach the next test.
 */
using System.Collections.Generic;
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
		/// <summary>
		/// Hook names in the order they were called; the assertions compare the whole list.
		/// </summary>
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
			// Owning UI is checked below through UiRootTrans being parented under the controller's
			// UI_Root.
			mOwnedSceneElementTypes |= SceneElementType.UI;
		}

		protected override void InitSceneGestureTypes()
		{
			// Adds Tap to the valid gestures so that DeliverTap below can reach
			// ProcessSceneTapAfterBase.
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

	public void Dispose()
	{
		GameHarness.Fresh();
	}

	private static GameMainController Boot()
	{
		GameHarness.Fresh();
		return GameHarness.Boot();
	}

	[Fact]
	public void CoverSceneIsBuiltAndPlayedAndItsMusicSwitchWorks()
	{
		GameMainController tController = Boot();

		Transform tUiRoot = GameObject.FindWithTag("UI_Root").transform;
		GameUISwitchSpriteIDButton tMusic = null;
		foreach (GameUISwitchSpriteIDButton tButton in tUiRoot.GetComponentsInChildren<GameUISwitchSpriteIDButton>())
		{
			// Keeps the last button with the music id. The first click turns music off, and the
			// second turns it back on.
			tMusic = tButton.ButtonId == GameButtonId.Common_Music ? tButton : tMusic;
		}
		GameHarness.Click(tMusic.gameObject);
		Assert.False(tController.MusicIsOn);
		Assert.False(tMusic.IsOn);
		GameHarness.Click(tMusic.gameObject);
		// The second click is checked through the global setting, so the controller's state
		// reaches TallenorGlobalDefs.
		Assert.True(TallenorGlobalDefs.Settings_MusicIsOn);
		Assert.True(tMusic.IsOn);
	}

	[Fact]
	public void SceneRunsItsLifeCycleAndGetsTapsOnlyWhilePlaying()
	{
		GameMainController tController = Boot();
		Transform tControllerUiRoot = GameObject.FindWithTag("UI_Root").transform;

		GameObject tSceneObj = new GameObject("scene_manager_recording");
		// The UI child is created before AddComponent, so it already exists when the scene
		// initialises.
		new GameObject("UI").transform.parent = tSceneObj.transform;
		tSceneObj.transform.parent = tController.transform;
		RecordingSceneManager tScene = tSceneObj.AddComponent<RecordingSceneManager>();
		// MainController is set right after AddComponent, and Init, InitUI and PlayStart have all
		// run by the end of the next 0.5 s.
		tScene.MainController = tController;
		HostLoop.Run(0.5f);

		Assert.Equal(new[] { "Init", "InitUI", "PlayStart" }, tScene.mSteps.ToArray());
		Assert.Same(tControllerUiRoot, tScene.UiRootTrans.parent);

		FingerGestures.DeliverTap(tSceneObj, new Vector2(10f, 10f));
		Assert.Equal("Tap", tScene.mSteps[3]);

		// Once End has run and half a second has passed, CleanUI has been called, a further tap is
		// not recorded, and the controller is back on the Main scene.
		tScene.End();
		HostLoop.Run(0.5f);
		FingerGestures.DeliverTap(tSceneObj, new Vector2(10f, 10f));

		Assert.Equal(new[] { "Init", "InitUI", "PlayStart", "Tap", "CleanUI" }, tScene.mSteps.ToArray());
		Assert.Equal(GameSceneId.Main, tController.CurSceneId);
	}
}
