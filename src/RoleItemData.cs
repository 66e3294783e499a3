/*
 * Component that attaches an index and a RoleTypes value to a GameObject.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

public class RoleItemData : MonoBehaviour
{
	public int index;
	public RoleTypes RoleType;
}
