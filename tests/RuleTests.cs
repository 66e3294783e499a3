/*
 * Checks GameData and concert rules directly. Most tests load GameData.SharedData with Init,
 * change values, then reload after a PlayerPrefs save and relaunch to see what the stored,
 * verified values restore to. PlayerPrefs are written under the hash code string of each name, so
 * Key builds the same keys for tampering. The concert test drives private members of
 * GameConcertSceneManger by reflection, using ScoreAdd for hits and CalculateScore for the level,
 * and reads its private fields through Field.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: scene unlocks, invitations, band fans, concert scoring, back key.
/// </summary>
public class RuleTests : IDisposable
{
	public RuleTests()
	{
		GameHarness.Fresh();
	}

	public void Dispose()
	{
		GameHarness.Fresh();
	}

	/// <summary>The game data as the controller starts it: built and loaded from PlayerPrefs.</summary>
	private static GameData Load()
	{
		GameData tData = GameData.SharedData;
		tData.Init();
		return tData;
	}

	/// <summary>Saves, starts again on what was saved and loads.</summary>
	private static GameData Reload()
	{
		PlayerPrefs.Save();
		GameHarness.Relaunch();
		return Load();
	}

	private static string Key(string pName)
	{
		// This is the same hashed form the game uses, so a value set here lands on the game's own
		// key.
		return pName.GetHashCode().ToString();
	}

	[Fact]
	public void ScenesUnlockOnlyWhenReleasedAndTheConcertKeepsItsTrialGate()
	{
		GameData tData = Load();
		// Map and Role are open from the start; Spa, Photo and the concert are not.
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Map));
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Role));
		Assert.False(tData.IsSceneAllowEnter(GameSceneId.Spa));
		Assert.False(tData.IsSceneAllowEnter(GameSceneId.Photo));
		Assert.False(tData.IsSceneAllowEnter(GameSceneId.Dance));

		tData.isGetFirstInvitation = true;
		// Getting the first invitation opens the concert. Once it is used and the next daily
		// present time is set, the concert closes until that time passes, here moved a minute into
		// the past.
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Dance));
		tData.isUseFirstInvitation = true;
		tData.SetNextDailyPresentStartTime();
		Assert.False(tData.IsSceneAllowEnter(GameSceneId.Dance));
		PlayerPrefs.SetString(Key("daily_present_next_date"), DateTime.Now.AddMinutes(-1).ToString("G"));
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Dance));

		tData.ReleaseSceneAllowEnter(new GameSceneId[] { GameSceneId.Spa, GameSceneId.Photo }, true);
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Spa));
		// Release opens just the listed scenes; GroomDress stays locked.
		Assert.False(tData.IsSceneAllowEnter(GameSceneId.GroomDress));
		string tPhotoKey = Key("scene_allow_enter_id_Photo");
		// Bumping Photo's verification value by one breaks its check, so after the reload Photo is
		// locked again while Spa stays open.
		PlayerPrefs.SetInt(Key(tPhotoKey + "_verification"), PlayerPrefs.GetInt(Key(tPhotoKey + "_verification")) + 1);

		tData.SetNextDailyPresentStartTime();
		tData.FirstFromCover = true;
		// Releasing the concert opens it even with the daily timer running and clears
		// FirstFromCover; after the reload it counts as released.
		tData.ReleaseSceneAllowEnter(new GameSceneId[] { GameSceneId.Dance }, true);
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Dance));
		Assert.False(tData.FirstFromCover);

		tData = Reload();
		Assert.True(tData.IsSceneAllowEnter(GameSceneId.Spa));
		Assert.False(tData.IsSceneAllowEnter(GameSceneId.Photo));
		Assert.True(tData.IsSceneReleasedAllowEnter(GameSceneId.Dance));
	}

	[Fact]
	public void InvitationsStartAtOneAreCountedVerifiedAndUnlimitedAfterTheRelease()
	{
		GameData tData = Load();
		Assert.Equal(1, tData.InvitationRemainingTimes);
		// 1 + 2 - 3 leaves 0, so no invitation remains; adding 4 then stores 4.
		tData.InvitationAddRemainingTimes(2);
		tData.InvitationAddRemainingTimes(-3);
		Assert.False(tData.InvitationHasRemainingTimes);
		tData.InvitationAddRemainingTimes(4);

		tData = Reload();
		Assert.Equal(4, tData.InvitationRemainingTimes);
		// Writing 99 without a matching verification value makes the load fall back to 0.
		PlayerPrefs.SetInt(Key("invitation_remaining_times"), 99);
		tData = Reload();
		Assert.Equal(0, tData.InvitationRemainingTimes);

		// After the limit is released, spending one still leaves invitations, and the reload gives
		// int.MaxValue.
		tData.InvitationReleaseRemainingTimesLimitation();
		tData.InvitationAddRemainingTimes(-1);
		Assert.True(tData.InvitationHasRemainingTimes);
		tData = Reload();
		Assert.Equal(int.MaxValue, tData.InvitationRemainingTimes);
	}

	[Fact]
	public void BandFansLevelUpFillTheLevelBarAndTheRankStaysInRange()
	{
		GameData tData = Load();
		Assert.Equal(0f, tData.GetLevelExpPercent());
		// 150000 fans reach Level2 and 600000 reach Level3, each setting its level-up flag. Going
		// back to 300000 returns to Level2, halfway up its bar, and 20000000 caps the bar at 1.
		tData.bandFans = 150000;
		Assert.Equal(BandLevel.Level2, tData.bandLevel);
		Assert.True(tData.BandLevelUp2);
		tData.bandFans = 600000;
		Assert.Equal(BandLevel.Level3, tData.bandLevel);
		Assert.True(tData.BandLevelUp3);
		tData.bandFans = 300000;
		Assert.Equal(BandLevel.Level2, tData.bandLevel);
		Assert.Equal(0.5f, tData.GetLevelExpPercent(), 4);
		tData.bandFans = 20000000;
		Assert.Equal(1f, tData.GetLevelExpPercent());

		Assert.Equal(0, tData.PoolBandAddFans);
		// Added fans pool up: 40 + 25 = 65, and the -5 is not taken off. Using 50 leaves 15, and a
		// second use of 50 empties the pool to 0 rather than below it.
		tData.addBandFans = 40;
		tData.addBandFans = 25;
		tData.addBandFans = -5;
		Assert.Equal(65, tData.PoolBandAddFans);
		tData.PoolBandAddFansBeUsed(50);
		Assert.Equal(15, tData.PoolBandAddFans);
		tData.PoolBandAddFansBeUsed(50);
		Assert.Equal(0, tData.PoolBandAddFans);

		// The rank starts at 4 and is held between 1 and 4: 0 becomes 1, and 9 becomes 4.
		Assert.Equal(4, tData.bandRank);
		tData.bandRank = 0;
		Assert.Equal(1, tData.bandRank);
		tData.bandRank = 9;
		Assert.Equal(4, tData.bandRank);

		// Spaces are dropped. Here an upper-case K turns into three zeros while a lower-case k
		// stays, so "12 K" gives "12000" and "1234 k" gives "1234k".
		Assert.Equal("12000", tData.ChangeFansDisplay("12 K"));
		Assert.Equal("1234k", tData.ChangeFansDisplay("1234 k"));
		Assert.Equal("5000", tData.ChangeFansDisplay("5 000"));
	}

	[Fact]
	public void ConcertHitsBuildComboAndFeverTenMissesInARowFailAndTheScoreLevelSetsTheFans()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		// Releasing the concert directly skips the paid unlock mask.
		GameData.SharedData.ReleaseSceneAllowEnter(new GameSceneId[] { GameSceneId.Dance }, true);
		GameHarness.Click("Map_Dance");
		Assert.True(GameHarness.WaitScene(GameSceneId.Dance));
		GameHarness.Click("Dance_ChooseGuitar");
		HostLoop.Run(2f);
		GameHarness.Click("Dance_Tutorial_Close");
		HostLoop.Run(2f);
		GameHarness.Click("Dance_Start");
		HostLoop.Run(1f);
		GameConcertSceneManger tConcert = GameMainController.SharedController.GetComponentInChildren<GameConcertSceneManger>();
		UILabel tScore = Field<UILabel>(tConcert, "mScoreLabel");

		// Two hits worth 5 show a score of 100 and no combo yet; the third such hit shows the
		// combo.
		Hits(tConcert, 5f, 2);
		Assert.Equal("100", tScore.text);
		Assert.False(Field<GameObject>(tConcert, "mComboGameObject").activeSelf);
		Hits(tConcert, 5f, 1);
		Assert.True(Field<GameObject>(tConcert, "mComboGameObject").activeSelf);
		// A hit worth 0 is a miss and drops the combo to 0. Nineteen hits worth 1 do not start
		// fever; the twentieth does.
		Hits(tConcert, 0f, 1);
		Assert.Equal("0", Field<UILabel>(tConcert, "mComboLabel").text);
		Hits(tConcert, 1f, 19);
		Assert.False(Field<bool>(tConcert, "isFeverTiming"));
		Hits(tConcert, 1f, 1);
		Assert.True(Field<bool>(tConcert, "isFeverTiming"));
		// During fever, a -1 hit keeps the combo at 20 and the score reads 360; a -2 hit ends
		// fever and resets the combo.
		Hits(tConcert, -1f, 1);
		Assert.Equal("20", Field<UILabel>(tConcert, "mComboLabel").text);
		Assert.Equal("360", tScore.text);
		Hits(tConcert, -2f, 1);
		Assert.False(Field<bool>(tConcert, "isFeverTiming"));
		Assert.Equal("0", Field<UILabel>(tConcert, "mComboLabel").text);

		// Eight misses, one hit, then nine misses: the hit breaks the run, so there are never ten
		// misses in a row and no loss.
		Hits(tConcert, 0f, 8);
		Hits(tConcert, 3f, 1);
		Hits(tConcert, 0f, 9);
		Assert.False(Field<bool>(tConcert, "isLose"));

		MethodInfo tCalculate = typeof(GameConcertSceneManger).GetMethod("CalculateScore", BindingFlags.Instance | BindingFlags.NonPublic);
		FieldInfo tRawScore = typeof(GameConcertSceneManger).GetField("Score", BindingFlags.Instance | BindingFlags.NonPublic);
		// With the raw Score at 0, a tenth of mTotalScore is taken as the styling share. Each raw
		// value below is the target total minus that share, so totals 100, 101, 201, 400 and 401
		// give levels 1 to 5.
		tRawScore.SetValue(tConcert, 0f);
		tCalculate.Invoke(tConcert, null);
		int tStyling = Field<int>(tConcert, "mTotalScore") / 10;
		int[] tTotals = new int[] { 100, 101, 201, 400, 401 };
		for (int i = 0; i < tTotals.Length; i++)
		{
			tRawScore.SetValue(tConcert, (float)(tTotals[i] - tStyling));
			tCalculate.Invoke(tConcert, null);
			Assert.Equal(i + 1, Field<int>(tConcert, "mScoreLevel"));
		}

		// A total of 201 is level 3. This 0 hit is the tenth miss in a row after the nine above,
		// so the concert fails and adds between 100001 and 200000 fans.
		tRawScore.SetValue(tConcert, (float)(201 - tStyling));
		int tFansBefore = GameData.SharedData.PoolBandAddFans;
		Hits(tConcert, 0f, 1);
		HostLoop.Run(10f);
		Assert.NotNull(HostLoop.FindActive("Dance_TryAgain"));
		Assert.InRange(GameData.SharedData.PoolBandAddFans - tFansBefore, 100001, 200000);
	}

	[Fact]
	public void BackIsSwallowedByATransitionThenTakenByTheLockMaskThenByTheStoreBeforeTheScene()
	{
		GameMainController tController = GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		HostLoop.Run(1f);
		GameHarness.Click("Map_Instruments");
		FieldInfo tStatus = typeof(TallenorCommon.SceneManagement.TallenorSceneManagerBase).GetField("mSceneStatus", BindingFlags.Instance | BindingFlags.NonPublic);
		// Steps for at most 20 seconds until Instruments is current and its scene status is Play,
		// while the switch transition is still unfinished. A Back at that moment is swallowed and
		// the tip stays.
		for (float t = 0f; t < 20f && !(tController.CurSceneId == GameSceneId.Instruments && tStatus.GetValue(tController.GetComponentInChildren<GameInstrumentsSceneManager>()).ToString() == "Play"); t += HostLoop.FrameTime)
		{
			HostLoop.Step();
		}
		Assert.False(tController.SceneSwitchTransitionFinished);
		GameHarness.Back();
		HostLoop.Run(5f);
		Assert.Equal(GameSceneId.Instruments, tController.CurSceneId);
		Assert.NotNull(HostLoop.FindActive("InstrumentTip_Close"));
		GameHarness.Click("Common_Map");
		Assert.True(GameHarness.WaitScene(GameSceneId.Map));

		GameHarness.Click("Map_Dance");
		Assert.True(GameHarness.WaitScene(GameSceneId.Dance));
		HostLoop.Run(5f);
		// With the concert's lock mask up, Back leaves for the map.
		Assert.NotNull(HostLoop.FindActive("SceneLock_UnLock"));
		GameHarness.Back();
		Assert.True(GameHarness.WaitScene(GameSceneId.Map));

		NativePhone.ParentalGatePassed = true;
		GameHarness.Click("Map_Store");
		HostLoop.Run(2f);
		Assert.NotNull(HostLoop.FindActive("Store_Close"));
		// Over the map, Back closes the store and leaves the scene unchanged.
		GameHarness.Back();
		HostLoop.Run(2f);
		Assert.Null(HostLoop.FindActive("Store_Close"));
		Assert.Equal(GameSceneId.Map, tController.CurSceneId);
	}

	private static void Hits(GameConcertSceneManger pConcert, float pScore, int pCount)
	{
		// The second argument cycles through 0, 1, 2 and 3 as the hits are counted.
		MethodInfo tScoreAdd = typeof(GameConcertSceneManger).GetMethod("ScoreAdd", BindingFlags.Instance | BindingFlags.NonPublic);
		for (int i = 0; i < pCount; i++)
		{
			tScoreAdd.Invoke(pConcert, new object[] { pScore, i % 4 });
		}
	}

	private static T Field<T>(GameConcertSceneManger pConcert, string pName)
	{
		// Reads a private instance field by name and casts it to the asked type.
		return (T)typeof(GameConcertSceneManger).GetField(pName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pConcert);
	}
}
