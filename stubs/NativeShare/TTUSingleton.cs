// Stand-in for the native share plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TTUSingleton<T>
{
	public static T Instance { get; set; }
}
