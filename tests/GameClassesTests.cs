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
		Assert.Equal(PopupMessageTypes.msg_FansHugeIncrease, tData.GetNextMessageType());

		tData.BandLevelUp3 = true;
		Assert.Equal(PopupMessageTypes.msg_FunsLevelUp3, tData.GetNextMessageType());

		tData.FirstFromCover = true;
		Assert.Equal(PopupMessageTypes.msg_FirstFromCover, tData.GetNextMessageType());

		tData.ResetInvitationData();
		tData.FromDressup = true;
		tData.WinFromDance = true;
		Assert.Equal(PopupMessageTypes.msg_WinFromDance, tData.GetNextMessageType());
		tData.ResetInvitationData();
	}

	[Fact]
	public void TheSongClockBringsTheNotesDownTheNeckAndEndsTheSong()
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
		tGuitar.AddComponent<KeyboardControl>();
		SongPlayer tPlayer = tGuitar.AddComponent<SongPlayer>();
		tPlayer.bgAudioScource = tBacking.AddComponent<AudioSource>();
		GuitarGamePlay tGamePlay = tGuitar.AddComponent<GuitarGamePlay>();
		tGamePlay.GuitarNeckObject = tNeck;
		HostLoop.Step();
		GameData.SharedData.isFirstShowDancePressLabel = false;
		GameData.SharedData.isFirstShowDanceNormalPressLable = false;

		int tMisses = 0;
		bool tFinished = false;
		System.Action<float, int> tOnScore = delegate(float pScore, int pTrack)
		{
			if (pScore == 0)
			{
				tMisses++;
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

			HostLoop.Run(2.0f);
			Assert.Equal(0, tMisses);
			HostLoop.Run(0.3f);
			Assert.Equal(1, tMisses);

			HostLoop.Run(19.2f);
			Assert.Equal(tNoteCount, tMisses);
			Assert.False(tFinished);
			HostLoop.Run(1.0f);
			Assert.True(tFinished);
			Assert.False(tPlayer.IsPlaying());
		}
		finally
		{
			GuitarGamePlay.sendScore -= tOnScore;
			GuitarGamePlay.SongFinish -= tOnFinish;
		}
	}

	[Fact]
	public void SpaToolsAreReadFromTheirConfiguration()
	{
		SpaPropManager tManager = new SpaPropManager();
		Assert.Equal(2, tManager.CategoryItemNum("cleanser"));
		SpaCategoryPropModel tPimple = tManager.SpaCategoryPropModels()[2];
		SpaItemPropModel tTool = tPimple.Items[0];
		Assert.Equal("pimple_01", tTool.name);
		Assert.True(tTool.erase);
		Assert.Equal(3, tTool.layer);
		Assert.Equal(0.3f, tTool.brushSize);
		Assert.Same(tPimple, tTool.mSpaCategoryPropModel);
		Assert.Equal(OperateMode.Place, tManager.SpaCategoryPropModels()[4].Items[0].operateMode);
	}
}
