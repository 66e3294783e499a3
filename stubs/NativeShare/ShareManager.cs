// Stand-in for the native share plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareManager
{
	public void ShareScreenShot(string pPath, string pSubject, string pText, string pChooserTitle) { }
}
