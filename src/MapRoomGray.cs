using UnityEngine;

/// <summary>
/// The grey overlays of the locked map buildings (object "Cube" of the map level). Each overlay's
/// second material is faded out once its scene may be entered.
/// </summary>
public class MapRoomGray : MonoBehaviour
{
	public GameObject[] PhotoGray = new GameObject[0];
	public GameObject[] SpaGray = new GameObject[0];
	public GameObject[] DanceGray = new GameObject[0];
}
