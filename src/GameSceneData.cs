/// <summary>
/// Holds a scene's ID, its manager's resource name, and whether it loads additively, which defaults
/// to false.
/// </summary>
class GameSceneData
{
    public GameSceneId sceneId;
    public string managerNameInResources;
    public bool isAdditive;

    public GameSceneData(GameSceneId pSceneId, string pManagerName, bool pIsAdditive = false)
    {
        sceneId = pSceneId;
        managerNameInResources = pManagerName;
        isAdditive = pIsAdditive;
    }
}
