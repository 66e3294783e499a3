namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// The sprites of a switch: one while it is on, one while it is off.
	/// </summary>
	public class TallenorUISwitchSpriteButtonData
	{
		public TallenorUISwitchSpriteButtonData(string pOnSpriteName, string pOffSpriteName)
		{
			OnSpriteName = pOnSpriteName;
			OffSpriteName = pOffSpriteName;
		}

		public string OnSpriteName { get; private set; }
		public string OffSpriteName { get; private set; }
	}
}
