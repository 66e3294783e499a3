namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// The sprites of a button: one when released, one while pressed.
	/// </summary>
	public class TallenorUISpriteButtonData
	{
		public TallenorUISpriteButtonData(string pNormalSpriteName, string pPressedSpriteName)
		{
			NormalSpriteName = pNormalSpriteName;
			PressedSpriteName = pPressedSpriteName;
		}

		public string NormalSpriteName { get; private set; }
		public string PressedSpriteName { get; private set; }
	}
}
