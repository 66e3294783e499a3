// Stand-in for the NGUI plug-in, which is not in this repository.

public class UISprite : UIWidget
{
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; }
}
