/// <summary>
/// Groups a transition's resource name with the names of its in, idle and out animations, stored
/// exactly as given.
/// </summary>
class GameTransitionData
{
    public string nameInResources;
    public string inAnimationName;
    public string idleAnimationName;
    public string outAnimationName;

    public GameTransitionData(string pName, string pInAnim, string pIdleAnim, string pOutAnim)
    {
        nameInResources = pName;
        inAnimationName = pInAnim;
        idleAnimationName = pIdleAnim;
        outAnimationName = pOutAnim;
    }
}
