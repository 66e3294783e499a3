// Stand-in for the NGUI plug-in, which is not in this repository.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
