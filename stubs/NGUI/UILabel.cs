// Stand-in for the NGUI plug-in, which is not in this repository.

public class UILabel : UIWidget
{
	public string text { get; set; }
}
