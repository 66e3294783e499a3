/*
 * Empty MonoBehaviour component that declares no fields or methods.
 */
using TallenorCommon.GlobalCommon;
using TallenorCommon.PortalOrganization;
using UnityEngine;

public class GameRateusData : MonoBehaviour {

}
