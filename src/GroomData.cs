/*
 * Plain data holder for a groom character: groomPerfab, an object tag, skin colour and name.
 */
using UnityEngine;
using TallenorCommon.PortalOrganization;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;

public class GroomData
{
	public string groomPerfab;

	/**定位标签*/
	public string groomObjectTag;

	/**当前的皮肤颜色*/
	public Color groomSkinColor;
	
	/**当前角色名称*/
	public string name;

	public GroomData()
	{
	}

}
