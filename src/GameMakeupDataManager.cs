/*
 * Holds the settings for one makeup step and provides a lazily created shared data manager.
 */
using UnityEngine;
using TallenorCommon.MakeupSalon;

public class MakeupStepData
{
    public MakeupStepType stepType;
    public string stepName;
    public int layerId;
    public Texture2D brushMask;
    public Texture2D eraseMask;
    public Texture2D canvasMask;
    public Texture2D patternMask;
    public TallenorMakeupPattern.FillMode patternFillMode;

    /// <summary>
    /// Makes a shallow copy: both objects share the same Texture2D instances, but reassigning a
    /// field on the copy leaves the original unchanged.
    /// </summary>
    public MakeupStepData Clone()
    {
        return (MakeupStepData)MemberwiseClone();
    }
}

public class GameMakeupDataManager
{
    static GameMakeupDataManager mSharedManager = null;
    public static GameMakeupDataManager SharedManager
    {
        get
        {
            // The instance is created on the first read of SharedManager.
            if (mSharedManager == null)
            {
                mSharedManager = new GameMakeupDataManager();
            }
            return mSharedManager;
        }
    }
}
