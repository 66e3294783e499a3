namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A button drawn by one sprite, which shows the data's pressed sprite while it is pressed.
	/// </summary>
	public class TallenorUISpriteButton : TallenorUIWidget<TallenorUISpriteButtonData>
	{
		protected override void UpdateWidgetLook()
		{
			if (ButtonData != null)
			{
				ShowSprite(Pressed ? ButtonData.PressedSpriteName : ButtonData.NormalSpriteName);
			}
		}
	}
}
