// Stand-in for the native Android permission wrapper: a phone plug-in that is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidPermissionsWrapper
{
	public bool CheckSelfPermission(string pPermission) { return default(bool); }
	public static AndroidPermissionsWrapper Instance { get; set; }
	public event Action<string[], bool[]> OnRequestPermissionsResultEvent;
	public void RequestPermissions(string[] pPermissions) { }
}
