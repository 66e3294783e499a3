using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class MapRoomGray : MonoBehaviour
{
	public GameObject[] DanceGray;
	public GameObject[] PhotoGray;
	public GameObject[] SpaGray;
}
