using Xunit;

public class GameClassesTests
{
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
}
