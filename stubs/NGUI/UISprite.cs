// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas { get; set; }
	public string spriteName { get; set; }
}
