using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game (JOBS.md section 1), each through the game's own code booted on the engine loop.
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
	public void J1_LaunchShowsTheCoverWithItsMusicAndWritesTheFirstRecord()
	{
		GameMainController tController = GameHarness.Boot();

		Assert.Equal(GameSceneId.Main, tController.CurSceneId);
		Assert.NotNull(HostLoop.FindActive("Main_Start"));
		AudioSource tMusic = tController.GetComponent<AudioSource>();
		Assert.True(tMusic.isPlaying);
		Assert.Equal("music01", tMusic.clip.name);
		Assert.Equal(1f, tMusic.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("record_version"));
		Assert.Equal(1, PlayerPrefs.GetInt("invitation_remaining_times".GetHashCode().ToString()));
	}

	[Fact]
	public void J2_TheMusicButtonSwitchesMusicAndSoundOffAndOn()
	{
		GameMainController tController = GameHarness.Boot();
		AudioSource tMusic = tController.GetComponent<AudioSource>();

		GameHarness.Click("Common_Music");
		Assert.False(tController.MusicIsOn);
		Assert.False(tMusic.isPlaying);
		Assert.Equal(0f, NGUITools.soundVolume);

		GameHarness.Click("Common_Music");
		Assert.True(tController.MusicIsOn);
		Assert.True(tMusic.isPlaying);
		Assert.Equal(1f, NGUITools.soundVolume);
	}
}
