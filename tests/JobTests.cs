/*
 * Drives whole player journeys through the running game. Each test boots via GameHarness, clicks
 * named buttons and advances the engine with HostLoop.Run or Step, then checks scene ids, active
 * objects, GameData and hashed PlayerPrefs keys. The constructor and Dispose both reset to a fresh
 * game, so no test sees another test's saves or flags. Store and gate outcomes are steered by
 * setting NativePhone.ParentalGatePassed and AppStoreBilling.TestPurchaseSucceeds before a click.
 * Console output is captured where the only trace of an action is a log line. EnterDance and
 * StartShow chain the map, the locked concert and a paid unlock for the concert tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game, each through the game's own code booted on the engine loop.
/// </summary>
public class JobTests : IDisposable
{
	public JobTests()
	{
		GameHarness.Fresh();
	}

	public void Dispose()
	{
		GameHarness.Fresh();
	}

	[Fact]
	public void LaunchShowsTheCoverWithItsMusicAndWritesTheFirstRecord()
	{
		GameMainController tController = GameHarness.Boot();

		Assert.Equal(GameSceneId.Main, tController.CurSceneId);
		Assert.NotNull(HostLoop.FindActive("Main_Start"));
		AudioSource tMusic = tController.GetComponent<AudioSource>();
		Assert.True(tMusic.isPlaying);
		Assert.Equal("music01", tMusic.clip.name);
		Assert.Equal(1f, tMusic.volume);
		// The first launch writes record version 1 and seeds one invitation, both under the hashed
		// key form the game reads back.
		Assert.Equal(1, PlayerPrefs.GetInt("record_version"));
		Assert.Equal(1, PlayerPrefs.GetInt("invitation_remaining_times".GetHashCode().ToString()));
	}

	[Fact]
	public void TappingAMapBuildingFliesInAndEntersItsScene()
	{
		GameMainController tController = GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		// The building is made in the test: a collider so the tap can hit it, and a
		// GameMapBuildingData naming Instruments as the scene to enter.
		GameObject tBuilding = new GameObject("Building Instruments");
		tBuilding.AddComponent<BoxCollider>();
		tBuilding.AddComponent<GameMapBuildingData>().targetSceneId = GameSceneId.Instruments;

		// The tap lands at screen centre, and the building object itself is passed as the hit
		// target.
		FingerGestures.DeliverTap(tBuilding, new Vector2(Screen.width / 2f, Screen.height / 2f));

		Assert.True(GameHarness.WaitScene(GameSceneId.Instruments));
		// Entering Instruments this way writes the isOpenFirstBtnNew key.
		Assert.True(PlayerPrefs.HasKey("isOpenFirstBtnNew".GetHashCode().ToString()));
	}

	[Fact]
	public void TheFirstPhoneMessageOnTheMapAnswersIntoTheHomeScene()
	{
		GameHarness.BootToMap();
		// One second on the map is enough for the first phone message to show and for its
		// isOpenFirstNewUsed key to be written.
		HostLoop.Run(1f);
		Assert.True(PlayerPrefs.HasKey("isOpenFirstNewUsed".GetHashCode().ToString()));
		Assert.Equal("msg_FirstNew", HostLoop.FindActive("Label_Message").GetComponent<UILabel>().text);
		Assert.True(GameHarness.Click("Invitation_Home"));

		Assert.True(GameHarness.WaitScene(GameSceneId.Role));
	}

	[Fact]
	public void AnInvitationPresentCreditsItsInvitationsWhenClosed()
	{
		GameMainController tController = GameHarness.Boot();
		// The count is read before the present shows, so the check below proves nothing is
		// credited while the popup is still open.
		int tBefore = GameData.SharedData.InvitationRemainingTimes;
		GameObject tPresentObject = TallenorCommon.GlobalCommon.TallenorGlobalDefs.AddChild(tController.gameObject, Resources.Load<GameObject>("common_invitation_present"));
		GameButtonId tClosedWith = GameButtonId.Common_Map;
		GameInvitationPresent tPresent = tPresentObject.GetComponent<GameInvitationPresent>();
		// Presents two invitations. The callback records which button closed the popup; it starts
		// as Common_Map so a missed callback fails the check.
		tPresent.StartCoroutine(tPresent.PresentInvitation(2, Vector3.zero, delegate(GameButtonId pId) { tClosedWith = pId; }, PopupMessageTypes.msg_Invitation));
		HostLoop.Run(1f);
		Assert.Equal(tBefore, GameData.SharedData.InvitationRemainingTimes);

		Assert.True(GameHarness.Click("Invitation_Close"));
		HostLoop.Run(2f);

		Assert.Equal(GameButtonId.Invitation_Close, tClosedWith);
		// The credit lands only on close: with the one seeded invitation, tBefore is 1 and the
		// stored count becomes 3.
		Assert.Equal(tBefore + 2, PlayerPrefs.GetInt("invitation_remaining_times".GetHashCode().ToString()));
		Assert.Null(HostLoop.FindActive("Invitation_Close"));
	}

	[Fact]
	public void APhotoIsWrittenAndPreviewedUntilThePreviewIsClosed()
	{
		GameMainController tController = GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		// The old file is deleted first, so File.Exists below proves that this capture wrote it.
		File.Delete(tController.ScreenshotPath);
		UnityEngine.Object.Instantiate(Resources.Load("common_screenshot_capture"));
		HostLoop.Run(2f);

		Assert.True(File.Exists(tController.ScreenshotPath));
		// 0x89 is the first byte of the PNG signature.
		Assert.Equal((byte)0x89, File.ReadAllBytes(tController.ScreenshotPath)[0]);
		Assert.True(GameHarness.Click("Share_Closed"));
		HostLoop.Run(2f);
		Assert.Null(HostLoop.FindActive("Share_Closed"));
	}

	[Fact]
	public void PickingADressInHomeChoosesThePlayersFaceAndAVerticalDragPosesIt()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		GameHarness.Click("Map_Role");
		Assert.True(GameHarness.WaitScene(GameSceneId.Role));
		GameUIDressIconSpriteButton tThird = null;
		foreach (GameUIDressIconSpriteButton tIcon in GameObject.FindWithTag("UIPanel_RoleIcon").GetComponentsInChildren<GameUIDressIconSpriteButton>())
		{
			RoleItemData tItem = tIcon.GetComponent<RoleItemData>();
			// Among the dress icons, the one with index 2 is picked; choosing it sets the player
			// type to Face3.
			if (tItem.RoleType == RoleTypes.Dress && tItem.index == 2)
			{
				tThird = tIcon;
			}
		}

		GameHarness.Click(tThird.gameObject);
		HostLoop.Run(1f);

		Assert.Equal(GamePlayerTypes.Face3, GameData.SharedData.CurrentPlayerType);
		Assert.True(GameData.SharedData.canShootPhoto);

		GameObject tPlayer = HostLoop.FindActive("Player");
		// A drag of 100 pixels straight up from screen centre turns the idle animation off at
		// once; two seconds later it is back on.
		FingerGestures.DeliverDrag(tPlayer, new Vector2(Screen.width / 2f, Screen.height / 2f), new Vector2(0f, 100f));
		Assert.False(tPlayer.GetComponent<TallenorCommon.SceneManagement.TallenorRoleIdleAnimationPlayer>().enabled);
		HostLoop.Run(2f);
		Assert.True(tPlayer.GetComponent<TallenorCommon.SceneManagement.TallenorRoleIdleAnimationPlayer>().enabled);
	}

	[Fact]
	public void PickingAnInstrumentFinishRecordsItForTheConcert()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		GameHarness.Click("Map_Instruments");
		Assert.True(GameHarness.WaitScene(GameSceneId.Instruments));
		GameHarness.Click("InstrumentTip_Close");
		HostLoop.Run(1f);
		Assert.True(PlayerPrefs.HasKey("InstrumentsTipShowed".GetHashCode().ToString()));
		GameUIInstrumentsTextureIconSpriteButton tPick = null;
		foreach (GameUIInstrumentsTextureIconSpriteButton tButton in GameObject.FindWithTag("UIPanel_InstrumentsTex").GetComponentsInChildren<GameUIInstrumentsTextureIconSpriteButton>())
		{
			// The last unlocked, not yet selected instrument wins, so the click is a real change
			// of choice.
			if (!tButton.Locked && !tButton.ItemInfo.isSelect)
			{
				tPick = tButton;
			}
		}

		GameHarness.Click(tPick.gameObject);
		HostLoop.Run(1f);

		Assert.True(tPick.ItemInfo.isSelect);
		bool tRecorded = false;
		// The pick may be recorded under any instrument type, so every type except Non is compared
		// with it.
		foreach (GameInstrumentsType tType in Enum.GetValues(typeof(GameInstrumentsType)))
		{
			tRecorded |= tType != GameInstrumentsType.Non && GameData.SharedData.GetRecordMaterial(tType) == tPick.ItemInfo;
		}
		Assert.True(tRecorded);
		Assert.True(GameData.SharedData.canShootPhoto);
	}

	[Fact]
	public void TheStoreOpensOnlyPastTheParentalGateAndAnUnpaidPurchaseUnlocksNothing()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		GameHarness.Click("Map_Store");
		// Without the parental gate passed, the store does not open, so its close button is
		// absent.
		HostLoop.Run(2f);
		Assert.Null(HostLoop.FindActive("Store_Close"));

		NativePhone.ParentalGatePassed = true;
		GameHarness.Click("Map_Store");
		HostLoop.Run(2f);
		GameHarness.Click("Dresses");
		HostLoop.Run(2f);
		// With the gate passed but purchases failing, the Dresses buy leaves the instruments item
		// and the model_role_002 pack locked; with success set, the same click unlocks both.
		Assert.True(GameData.SharedData.isLockedInstrumentsItem);
		Assert.True(TallenorCommon.DressOrganization.TallenorDressAssetManager.SharedManager.DressModelPackIsLocked("model_role_002"));

		AppStoreBilling.TestPurchaseSucceeds = true;
		GameHarness.Click("Dresses");
		HostLoop.Run(2f);
		Assert.False(GameData.SharedData.isLockedInstrumentsItem);
		Assert.False(TallenorCommon.DressOrganization.TallenorDressAssetManager.SharedManager.DressModelPackIsLocked("model_role_002"));
		GameHarness.Click("Store_Close");
		HostLoop.Run(2f);
		Assert.Null(HostLoop.FindActive("Store_Close"));

		// A store asked for without the popup check while this store shows: once both close, and the phone
		// message that the unmasked map then shows, the screen is unmasked.
		GameHarness.Click("Map_Store");
		HostLoop.Run(2f);
		// Passing false for the popup check opens a second store over the first; each of the two
		// Store_Close clicks below shuts one of them.
		GameStoreController.SharedController.StartCoroutine(GameStoreController.SharedController.UpdateProductInfosAndShowMiniStore(GameStoreProductId.Dresses, false));
		GameHarness.Click("Store_Close");
		HostLoop.Run(2f);
		GameHarness.Click("Store_Close");
		HostLoop.Run(2f);
		Assert.True(GameHarness.Click("Invitation_Close"));
		HostLoop.Run(2f);
		Assert.Null(HostLoop.FindActive("Store_Close"));
		Assert.False(GameMainController.SharedController.MainScreenMask.ColliderEnabled);
	}

	[Fact]
	public void BuyingRemoveAdsIsKeptVerifiedAcrossARestart()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		NativePhone.ParentalGatePassed = true;
		AppStoreBilling.TestPurchaseSucceeds = true;
		GameHarness.Click("Map_Store");
		HostLoop.Run(2f);
		GameHarness.Click("RemoveAds");
		HostLoop.Run(2f);
		Assert.True(GameData.SharedData.AdsIsRemoved);
		// Saving before Relaunch keeps the purchase record for the next boot, where it must still
		// verify.
		PlayerPrefs.Save();

		GameHarness.Relaunch();
		GameHarness.Boot();
		Assert.True(GameData.SharedData.AdsIsRemoved);
	}

	[Fact]
	public void ForParentsOpensOnlyPastTheParentalGate()
	{
		GameHarness.Boot();
		// The console is swapped to a separate writer before each click, because the web view
		// shows up only as a console line. The finally block restores the real writer even if a
		// click throws.
		TextWriter tConsole = Console.Out;
		StringWriter tDeclined = new StringWriter();
		StringWriter tPassed = new StringWriter();
		try
		{
			Console.SetOut(tDeclined);
			GameHarness.Click("Main_ForParents");
			HostLoop.Run(1f);
			NativePhone.ParentalGatePassed = true;
			Console.SetOut(tPassed);
			GameHarness.Click("Main_ForParents");
			HostLoop.Run(1f);
		}
		finally
		{
			Console.SetOut(tConsole);
		}

		Assert.DoesNotContain("web view ForParents", tDeclined.ToString());
		Assert.Contains("web view ForParents", tPassed.ToString());
	}

	[Fact]
	public void BackOnTheMapReturnsToTheCoverAndBackOnTheCoverQuits()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		// The first Back from the map returns to the cover without quitting; a second Back on the
		// cover asks the loop to quit.
		GameHarness.Back();
		Assert.True(GameHarness.WaitScene(GameSceneId.Main));
		Assert.False(HostLoop.QuitRequested);

		GameHarness.Back();
		Assert.True(HostLoop.QuitRequested);
	}

	[Fact]
	public void ProgressIsLoadedOnTheNextStartAndMusicIsOnAgain()
	{
		GameMainController tController = GameHarness.Boot();
		GameHarness.Click("Common_Music");
		// Music is turned off, then 61 seconds of play and a pause follow. After the relaunch,
		// GameDuration loads as 1 and the music is on again despite having been turned off.
		HostLoop.Run(61f);
		HostLoop.Pause(true);
		Assert.False(tController.MusicIsOn);

		GameHarness.Relaunch();
		tController = GameHarness.Boot();

		Assert.Equal(1f, GameData.SharedData.GameDuration);
		Assert.Equal(1, GameData.SharedData.InvitationRemainingTimes);
		Assert.True(tController.MusicIsOn);
		Assert.True(tController.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void StartingAShowSetsTheSixHourDanceTimerThatOutlastsARestart()
	{
		StartShow();
		TimeSpan tLeft = GameData.SharedData.UnlockRemainingTimespan;
		// The range leaves room for the frames already run since the show started; after the
		// restart, the remaining time read back is still near six hours.
		Assert.InRange(tLeft.TotalHours, 5.9, 6.0);
		Assert.True(PlayerPrefs.HasKey("daily_present_next_date".GetHashCode().ToString()));
		PlayerPrefs.Save();

		GameHarness.Relaunch();
		GameHarness.Boot();
		Assert.InRange(GameData.SharedData.UnlockRemainingTimespan.TotalHours, 5.9, 6.0);
	}

	[Fact]
	public void LeavingHomeAfterAChoiceSavesTheBandPhotoOfTheScene()
	{
		GameMainController tController = GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		GameHarness.Click("Map_Role");
		Assert.True(GameHarness.WaitScene(GameSceneId.Role));
		// The path depends on the scene. Deleting the file first makes the later File.Exists prove
		// that leaving Role wrote it.
		string tPath = tController.BandPhotoPath(GameSceneId.Role);
		File.Delete(tPath);
		// Clicking the first dress icon is the choice that makes leaving save a photo.
		GameHarness.Click(GameObject.FindWithTag("UIPanel_RoleIcon").GetComponentInChildren<GameUIDressIconSpriteButton>().gameObject);

		GameHarness.Click("Common_Map");
		// Six seconds cover the scene change and the photo write.
		HostLoop.Run(6f);

		Assert.True(File.Exists(tPath));
		// The first four bytes open the PNG signature: 0x89 followed by the letters P, N and G.
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new List<byte>(File.ReadAllBytes(tPath)).GetRange(0, 4).ToArray());
		// This record key is the plain prefix plus the path, not a hashed name.
		Assert.True(PlayerPrefs.HasKey("band_photo_" + tPath));
		Assert.False(GameData.SharedData.canShootPhoto);
	}

	[Fact]
	public void AConcertWithNoNoteHitFailsAndStillCountsTheShowAndItsFans()
	{
		StartShow();
		int tFansBefore = GameData.SharedData.PoolBandAddFans;
		// Paused and continued once the notes run, before the concert camera starts: the song goes on.
		SongPlayer tSong = HostLoop.FindActive("Guitar").GetComponent<SongPlayer>();
		// Steps frame by frame, for up to 10 seconds, until the guitar song plays, so the pause
		// lands while notes are running.
		for (float t = 0f; !tSong.IsPlaying() && t < 10f; t += HostLoop.FrameTime)
		{
			HostLoop.Step();
		}
		GameHarness.Click("Dance_Pause");
		GameHarness.Click("Dance_Continue");
		Assert.True(tSong.IsPlaying());
		// Thirty-five seconds with no hit run the song out. The concert fails, yet it still counts
		// one concert and adds 30000 to 50000 fans to the pool.
		HostLoop.Run(35f);

		Assert.NotNull(HostLoop.FindActive("Dance_TryAgain"));
		Assert.Equal(1, GameData.SharedData.bandConcerts);
		Assert.InRange(GameData.SharedData.PoolBandAddFans - tFansBefore, 30000, 50000);

		GameHarness.Click("Common_Map");
		Assert.True(GameHarness.WaitScene(GameSceneId.Map));
		// The show used the single seeded invitation, so none is left on return to the map.
		Assert.Equal(0, GameData.SharedData.InvitationRemainingTimes);
	}

	[Fact]
	public void TheLockedDrumsOpenTheMiniStoreAndOnlyAPaidDrumEnablesThem()
	{
		EnterDance();
		// The concert is unlocked with a paid purchase, then purchases are set to fail so the
		// first drum buy is refused.
		AppStoreBilling.TestPurchaseSucceeds = true;
		GameHarness.Click("SceneLock_UnLock");
		HostLoop.Run(2f);
		AppStoreBilling.TestPurchaseSucceeds = false;
		NativePhone.ParentalGatePassed = true;

		GameHarness.Click("Button_Drums_lock");
		HostLoop.Run(2f);
		// A failed buy leaves the drums locked; the same product bought with success unlocks them,
		// removes the lock button and enables the drum button's collider.
		GameHarness.Click("Store_Mini_Product");
		HostLoop.Run(2f);
		Assert.False(GameData.SharedData.DrumIsUnlock);

		AppStoreBilling.TestPurchaseSucceeds = true;
		GameHarness.Click("Store_Mini_Product");
		HostLoop.Run(2f);
		Assert.True(GameData.SharedData.DrumIsUnlock);
		Assert.Null(HostLoop.FindActive("Button_Drums_lock"));
		Assert.True(HostLoop.FindActive("Button_Drums").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void TheLockedConcertOpensOnlyAfterAPaidUnlock()
	{
		EnterDance();
		// EnterDance leaves the concert locked: the unlock mask is up and the guitar choice is not
		// shown.
		Assert.False(GameData.SharedData.IsSceneAllowEnter(GameSceneId.Dance));
		Assert.Null(HostLoop.FindActive("Dance_ChooseGuitar"));

		GameHarness.Click("SceneLock_UnLock");
		// TestPurchaseSucceeds is not set at this point, so this click keeps the mask up and the
		// guitar choice hidden.
		HostLoop.Run(2f);
		Assert.NotNull(HostLoop.FindActive("SceneLock_UnLock"));
		Assert.Null(HostLoop.FindActive("Dance_ChooseGuitar"));

		AppStoreBilling.TestPurchaseSucceeds = true;
		GameHarness.Click("SceneLock_UnLock");
		HostLoop.Run(2f);
		Assert.True(GameData.SharedData.IsSceneAllowEnter(GameSceneId.Dance));
		Assert.Null(HostLoop.FindActive("SceneLock_UnLock"));
		Assert.NotNull(HostLoop.FindActive("Dance_ChooseGuitar"));
	}

	[Fact]
	public void MyBandRanksTheBandAmongTheOthersUntilClosed()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		GameHarness.Click("Map_MyBand");
		HostLoop.Run(1f);

		List<string> tNames = new List<string>();
		// Only labels named Name hold band names; the ranking lists 11 bands, including the
		// player's own.
		foreach (UILabel tLabel in HostLoop.FindActive("Ranking").GetComponentsInChildren<UILabel>())
		{
			if (tLabel.name == "Name")
			{
				tNames.Add(tLabel.text);
			}
		}
		Assert.Equal(11, tNames.Count);
		Assert.Contains("My Band", tNames);
		Assert.Contains("Blue Eyes", tNames);

		GameHarness.Click("MyBand_Close");
		HostLoop.Run(1f);
		Assert.Null(HostLoop.FindActive("Ranking"));
		// Closing the ranking must also turn off the screen mask's collider.
		Assert.False(GameMainController.SharedController.MainScreenMask.ColliderEnabled);
	}

	[Fact]
	public void BackOnTheMapAfterASecondShowTheRateUsPopupShowsOnceClearsTheVisitsAndRatesPastTheGate()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		GameHarness.Click("Map_Role");
		Assert.True(GameHarness.WaitScene(GameSceneId.Role));
		// IsEndFromDance is set before leaving Role; after the move, Role appears in
		// RateusSceneList and the rate-us popup shows.
		GameData.SharedData.IsEndFromDance = true;
		Assert.Null(HostLoop.FindActive("Gutaus_Close"));

		GameHarness.Click("Common_Map");
		Assert.True(GameHarness.WaitScene(GameSceneId.Map));
		Assert.Contains(GameSceneId.Role, GameData.SharedData.RateusSceneList);
		// Declining the gate logs no store page, yet the click still closes the popup, empties
		// RateusSceneList and makes IsShowRateus false.
		Assert.DoesNotContain("store page", RateWithGate(false));
		Assert.Null(HostLoop.FindActive("Gutaus_Close"));
		Assert.Empty(GameData.SharedData.RateusSceneList);
		Assert.False(GameData.SharedData.IsShowRateus());

		// The popup is opened by hand here. One Step lets it appear before the passed-gate click,
		// which logs the store page and closes it.
		UnityEngine.Object.Instantiate(Resources.Load("common_retaus"));
		HostLoop.Step();
		Assert.Contains("AppStoreBilling: the game's store page", RateWithGate(true));
		Assert.Null(HostLoop.FindActive("Gutaus_GoGutaus"));
	}

	/// <summary>Clicks the rate-us popup's rate button with that answer at the parental gate; the log of that click.</summary>
	private static string RateWithGate(bool pPassed)
	{
		// The gate answer is set before the console is swapped, so the log holds only what this
		// click and the following second print.
		NativePhone.ParentalGatePassed = pPassed;
		TextWriter tConsole = Console.Out;
		StringWriter tLog = new StringWriter();
		Console.SetOut(tLog);
		try
		{
			Assert.True(GameHarness.Click("Gutaus_GoGutaus"));
			HostLoop.Run(1f);
		}
		finally
		{
			Console.SetOut(tConsole);
		}
		return tLog.ToString();
	}

	/// <summary>From the map into the concert, which is still locked, until its lock mask shows.</summary>
	private static void EnterDance()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		GameHarness.Click("Map_Dance");
		Assert.True(GameHarness.WaitScene(GameSceneId.Dance));
		// Five seconds in the concert let the lock mask come up.
		HostLoop.Run(5f);
	}

	/// <summary>Into the concert, unlocked by a paid purchase, and starts a guitar show.</summary>
	private static void StartShow()
	{
		EnterDance();
		// Purchases are set to succeed so SceneLock_UnLock unlocks the concert; the flag stays set
		// for the rest of the calling test.
		AppStoreBilling.TestPurchaseSucceeds = true;
		GameHarness.Click("SceneLock_UnLock");
		HostLoop.Run(2f);
		GameHarness.Click("Dance_ChooseGuitar");
		HostLoop.Run(2f);
		// The guitar is chosen, the tutorial closed and the show started, each with time for its
		// popup or transition.
		GameHarness.Click("Dance_Tutorial_Close");
		HostLoop.Run(2f);
		GameHarness.Click("Dance_Start");
		HostLoop.Run(1f);
	}
}
