namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// The sprites of an icon in a frame, each with its look while the item is selected.
	/// </summary>
	public class TallenorUIFrameSpriteButtonData
	{
		public TallenorUIFrameSpriteButtonData(string pIconSpriteName, string pFrameSpriteName, string pFrameSelectedSpriteName, string pIconSelectedSpriteName)
		{
			IconSpriteName = pIconSpriteName;
			FrameSpriteName = pFrameSpriteName;
			FrameSelectedSpriteName = pFrameSelectedSpriteName;
			IconSelectedSpriteName = pIconSelectedSpriteName;
		}

		public string IconSpriteName { get; private set; }
		public string FrameSpriteName { get; private set; }
		public string FrameSelectedSpriteName { get; private set; }
		public string IconSelectedSpriteName { get; private set; }
	}
}
