/*
 * Exercises game classes on the engine loop: message priority in GameData, the guitar song clock
 * with misses, song end and held notes, the photo grid layout, instrument preview loading and the
 * spa tool configuration. GameData.SharedData and GuitarGamePlay's static events outlive a test,
 * so the message test clears the invitation flags at both ends and the song test removes its
 * handlers in finally.
 */
using UnityEngine;
using Xunit;

public class GameClassesTests
{
	public GameClassesTests()
	{
		HostLoop.Reset();
	}

	[Fact]
	public void PhoneShowsTheMostUrgentMessageFirst()
	{
		GameData tData = GameData.SharedData;
		tData.ResetInvitationData();
		tData.FromDressup = true;
		tData.WinFromDance = true;
		tData.FansHugeIncrease = true;
		// With three flags set, the fans message wins over both the dance win and the dressup
		// return.
		Assert.Equal(PopupMessageTypes.msg_FansHugeIncrease, tData.GetNextMessageType());

		tData.BandLevelUp3 = true;
		// The level-up flag outranks the fans message.
		Assert.Equal(PopupMessageTypes.msg_FunsLevelUp3, tData.GetNextMessageType());

		tData.FirstFromCover = true;
		// FirstFromCover outranks every flag set so far.
		Assert.Equal(PopupMessageTypes.msg_FirstFromCover, tData.GetNextMessageType());

		tData.ResetInvitationData();
		tData.FromDressup = true;
		tData.WinFromDance = true;
		// Without the fans flag, the dance win comes before the dressup return.
		Assert.Equal(PopupMessageTypes.msg_WinFromDance, tData.GetNextMessageType());

		tData.ResetInvitationData();
		tData.FirstFromDance = true;
		Assert.Equal(PopupMessageTypes.msg_FirstFromDance, tData.GetNextMessageType());
		// Cleared again so the shared GameData carries none of these flags into other tests.
		tData.ResetInvitationData();
	}

	[Fact]
	public void TheSongClockBringsTheNotesDownTheNeckEndsTheSongAndPlaysItAgainWithALongHold()
	{
		GameObject tGuitar = new GameObject("Guitar");
		GameObject tNeck = new GameObject("Neck");
		tNeck.transform.parent = tGuitar.transform;
		tNeck.AddComponent<MeshRenderer>().material = Resources.Load("guitar_neck", typeof(Material)) as Material;
		new GameObject("Node").transform.parent = tNeck.transform;
		GameObject tBacking = new GameObject("Backing");
		tBacking.transform.parent = tGuitar.transform;
		tGuitar.AddComponent<AudioSource>();
		tGuitar.AddComponent<NodeManager>();
		SongPlayer tPlayer = tGuitar.AddComponent<SongPlayer>();
		tPlayer.bgAudioScource = tBacking.AddComponent<AudioSource>();
		GuitarGamePlay tGamePlay = tGuitar.AddComponent<GuitarGamePlay>();
		// After GuitarGamePlay, as on the concert's prefab, so that a press is judged before it is cleared.
		KeyboardControl tKeyboard = tGuitar.AddComponent<KeyboardControl>();
		tGamePlay.GuitarNeckObject = tNeck;
		// One Step starts the components before the first-show flags are turned off and the song
		// is set up.
		HostLoop.Step();
		GameData.SharedData.isFirstShowDancePressLabel = false;
		GameData.SharedData.isFirstShowDanceNormalPressLable = false;

		int tMisses = 0;
		int tHoldSteps = 0;
		bool tFinished = false;
		// A score of 0 counts as a miss and -1 as one step of a held note.
		System.Action<float, int> tOnScore = delegate(float pScore, int pTrack)
		{
			if (pScore == 0)
			{
				tMisses++;
			}
			if (pScore == -1)
			{
				tHoldSteps++;
			}
		};
		System.Action tOnFinish = delegate()
		{
			tFinished = true;
		};
		GuitarGamePlay.sendScore += tOnScore;
		GuitarGamePlay.SongFinish += tOnFinish;
		try
		{
			tGamePlay.GenerateGuitarObject(DanceType.Guitar);
			tGamePlay.StartPlaying(DanceType.Guitar, RockType.Easy);
			int tNoteCount = tPlayer.Song.Nodes.Count;

			// No string is pressed, so notes pass as misses: none by 2.0 s, exactly one by 2.3 s.
			HostLoop.Run(2.0f);
			Assert.Equal(0, tMisses);
			HostLoop.Run(0.3f);
			Assert.Equal(1, tMisses);

			// By 21.5 s every note in the chart has been missed, yet SongFinish fires only within
			// the following second, after which the player has stopped.
			HostLoop.Run(19.2f);
			Assert.Equal(tNoteCount, tMisses);
			Assert.False(tFinished);
			HostLoop.Run(1.0f);
			Assert.True(tFinished);
			Assert.False(tPlayer.IsPlaying());

			// Played again, with the first note (3 s, track 0) a 4 s hold that is held from 2 s on:
			// the hold reports all five of its steps.
			tGamePlay.PlayAgain(DanceType.Guitar, RockType.Easy);
			Assert.True(tPlayer.IsPlaying());
			// Lengthened after PlayAgain and before the note reaches the neck, which makes the
			// first note a 4 s hold.
			tPlayer.Song.Nodes[0].Duration = 4f;
			HostLoop.Run(2.0f);
			// A collider under the neck at this point shows that a note object is present to be
			// pressed.
			Assert.NotNull(tNeck.GetComponentInChildren<BoxCollider>());
			// String 0 is pressed and nothing releases it, so the hold is kept down for the whole
			// 5 s run.
			tKeyboard.OnStringChange(0, true);
			HostLoop.Run(5.0f);
			Assert.Equal(5, tHoldSteps);
		}
		finally
		{
			// The events are static; left attached, these handlers would keep counting scores from
			// songs played by later tests.
			GuitarGamePlay.sendScore -= tOnScore;
			GuitarGamePlay.SongFinish -= tOnFinish;
		}
	}

	[Fact]
	public void ThePhotoGridLinesSitASixthOfTheScreenFromTheCentre()
	{
		GameObject tRoot = new GameObject("UI Root");
		UIRoot tUIRoot = tRoot.AddComponent<UIRoot>();
		GameObject tGridObject = new GameObject("photo grid");
		tGridObject.transform.parent = tRoot.transform;
		UISprite[] tSprites = new UISprite[8];
		for (int i = 0; i < tSprites.Length; i++)
		{
			tSprites[i] = new GameObject("line" + i).AddComponent<UISprite>();
			tSprites[i].transform.parent = tGridObject.transform;
		}
		GamePhotoGrid tGrid = tGridObject.AddComponent<GamePhotoGrid>();
		tGrid.mShadowLeft = tSprites[0];
		tGrid.mShadowRight = tSprites[1];
		tGrid.mShadowTop = tSprites[2];
		tGrid.mShadowBottom = tSprites[3];
		tGrid.mLineLeft = tSprites[4];
		tGrid.mLineRight = tSprites[5];
		tGrid.mLineTop = tSprites[6];
		tGrid.mLineBottom = tSprites[7];
		// One Step lets the grid lay out its sprites against the UI root.
		HostLoop.Step();

		// Screen width in UI units, in integer math: for example 1024x768 with manualHeight 768
		// gives 1024, so the vertical lines sit at -170 and 170 and the horizontal ones at -128
		// and 128.
		int tWidth = Screen.width * tUIRoot.manualHeight / Screen.height;
		Assert.Equal(tWidth, tGrid.mLineTop.width);
		Assert.Equal(-tWidth / 6, tGrid.mLineLeft.transform.localPosition.x);
		Assert.Equal(tWidth / 6, tGrid.mLineRight.transform.localPosition.x);
		Assert.Equal(-tUIRoot.manualHeight / 6, tGrid.mLineTop.transform.localPosition.y);
		Assert.Equal(tUIRoot.manualHeight / 6, tGrid.mLineBottom.transform.localPosition.y);
	}

	[Fact]
	public void TheInstrumentPreviewShowsTheModelAndMaterialLastAskedFor()
	{
		Transform tRoot = new GameObject("preview root").transform;
		InstumentsFactory tFactory = new InstumentsFactory();
		tFactory.Create(tRoot, "model_guitar_01", "material_guitar_01");
		// A second Create with another model replaces the one shown, so go carries the later
		// model's name.
		tFactory.Create(tRoot, "model_guitar_02", "material_guitar_01");
		Assert.StartsWith("model_guitar_02", tFactory.go.name);

		// After UnloadAll, Create still yields an object, and its renderer carries the material
		// asked for.
		tFactory.UnloadAll();
		tFactory.Create(tRoot, "model_guitar_02", "material_guitar_02");
		Assert.NotNull(tFactory.go);
		Assert.Equal("material_guitar_02", tFactory.go.GetComponentInChildren<Renderer>().material.name);
	}

	[Fact]
	public void SpaToolsAreReadFromTheirConfiguration()
	{
		SpaPropManager tManager = new SpaPropManager();
		// The cleanser category holds two items, index 2 of the category list is the pimple
		// category, and the first item of index 4 uses OperateMode.Place.
		Assert.Equal(2, tManager.CategoryItemNum("cleanser"));
		SpaCategoryPropModel tPimple = tManager.SpaCategoryPropModels()[2];
		SpaItemPropModel tTool = tPimple.Items[0];
		Assert.Equal("pimple_01", tTool.name);
		Assert.True(tTool.erase);
		Assert.Equal(3, tTool.layer);
		Assert.Equal(0.3f, tTool.brushSize);
		// Each item refers back to the category model that holds it.
		Assert.Same(tPimple, tTool.mSpaCategoryPropModel);
		Assert.Equal(OperateMode.Place, tManager.SpaCategoryPropModels()[4].Items[0].operateMode);

		// A tool's paint kit destroyed and then set up again gets its brush again.
		TallenorCommon.MakeupSalon.TallenorMakeupPaintKit tKit = new TallenorCommon.MakeupSalon.TallenorMakeupPaintKit(new GameObject("face"));
		// InitPaintKitDates comes before InitPaintKit both times, in the same order.
		tTool.InitPaintKitDates();
		tTool.InitPaintKit(tKit);
		tTool.DestoryPaintKit();
		tTool.InitPaintKitDates();
		tTool.InitPaintKit(tKit);
		Assert.NotNull(tKit.CurrentBrush);
	}
}
