// Stand-in for the NGUI plug-in, which is not in this repository.

public class UISlider : UIProgressBar
{
}
