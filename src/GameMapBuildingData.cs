using UnityEngine;

/// <summary>
/// A building of the 3D map: tapping it flies the camera in and enters targetSceneId.
/// </summary>
public class GameMapBuildingData : MonoBehaviour
{
	public GameSceneId targetSceneId;
}
