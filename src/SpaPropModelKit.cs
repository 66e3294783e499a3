using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public static class SpaPropModelKit
{
	public static void LoadSpaCategoryPropInfoDataFromXmlFile(List<SpaCategoryPropModel> pModels, XmlNode pNode) { }
}
