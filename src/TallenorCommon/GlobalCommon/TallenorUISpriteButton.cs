namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A button drawn by one sprite, which shows the data's pressed sprite while it is pressed.
	/// </summary>
	public class TallenorUISpriteButton : TallenorUIWidget<TallenorUISpriteButtonData>
	{
		protected override void UpdateWidgetLook()
		{
			UISprite tSprite = GetComponentInChildren<UISprite>();
			if (tSprite == null || ButtonData == null)
			{
				return;
			}
			string tSpriteName = Pressed ? ButtonData.PressedSpriteName : ButtonData.NormalSpriteName;
			if (!string.IsNullOrEmpty(tSpriteName))
			{
				tSprite.spriteName = tSpriteName;
			}
		}
	}
}
