/*
 * Checks two band rules through GameHarness: a drum unlock stored in PlayerPrefs survives a
 * relaunch and a fresh Init, and in the concert scene the Singer and Drum faces differ from the
 * player's chosen face. Each face is reduced to a comma-joined string of five numbers, so the two
 * sides compare as text.
 */
using System.Collections.Generic;
using TallenorCommon.DressOrganization;
using UnityEngine;
using Xunit;

/// <summary>The band's drum stays unlocked across a save, and its members' faces differ from the player's.</summary>
public class BandTests : System.IDisposable
{
	public void Dispose()
	{
		GameHarness.Fresh();
	}

	[Fact]
	public void TheDrumStaysUnlockedInANewGameDataAfterASave()
	{
		GameHarness.Fresh();
		GameData.SharedData.Init();
		GameData.SharedData.UnlockDrum();

		// Relaunch drops the running game, so the second Init can only read what UnlockDrum
		// stored.
		GameHarness.Relaunch();
		GameData.SharedData.Init();
		Assert.True(GameData.SharedData.DrumIsUnlock);
	}

	[Fact]
	public void TheBandMembersFacesDifferFromThePlayers()
	{
		GameHarness.BootToMap();
		GameHarness.Click("Invitation_Close");
		GameData.SharedData.CurrentPlayerType = GamePlayerTypes.Face1;
		GameHarness.Click("Map_Dance");
		Assert.True(GameHarness.WaitScene(GameSceneId.Dance));
		HostLoop.Run(2f);

		string tPlayerFace = FaceOf(GameData.SharedData.CurrentPlayerDatas(GamePlayerTypes.Face1));
		foreach (string tMember in new string[] { "Singer", "Drum" })
		{
			string tMemberFace = null;
			foreach (SkinnedMeshRenderer tRenderer in GameObject.Find(tMember).GetComponentsInChildren<SkinnedMeshRenderer>(true))
			{
				TallenorDressStyleCategoryItemData tItem = TallenorDressController.SharedController.GetDressStyleCategoryItemData(tRenderer.gameObject);
				if (tItem != null && tItem.StyleItemInfo.category == "face")
				{
					// The last face renderer found wins. Its five blend shape weights are joined
					// in the same order in which FaceOf joins the player's five fields.
					tMemberFace = tRenderer.GetBlendShapeWeight(0) + "," + tRenderer.GetBlendShapeWeight(2) + "," + tRenderer.GetBlendShapeWeight(6) + "," + tRenderer.GetBlendShapeWeight(12) + "," + tRenderer.GetBlendShapeWeight(16);
				}
			}
			Assert.NotNull(tMemberFace);
			Assert.NotEqual(tPlayerFace, tMemberFace);
		}
	}

	private static string FaceOf(GamePlayerDataModel pData)
	{
		return pData.lianda + "," + pData.yanshang + "," + pData.bizishang + "," + pData.zuibahou + "," + pData.xiabachang;
	}
}
