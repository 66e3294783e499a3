/*
 * Keeps the makeup painting state for one target mesh in a single persistent instance.
 * SetMakeupTarget must run first: it restores or records the skin texture in GameData, builds a
 * MeshCollider from the skinned mesh, and creates the paint kit. SetMakeupData then loads a step's
 * masks into the kit's brush, paint mask and pattern. During painting, ProcessMakeupUpdate
 * raycasts the screen point against that collider and paints at the hit texture coordinate, ending
 * the stroke on a miss. Clean releases the kit, the step data and the collider.
 */
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.MakeupSalon;

public class GameMakeupController : MonoBehaviour
{
    static GameMakeupController mSharedController = null;
    public static GameMakeupController SharedController
    {
        get
        {
            return mSharedController;
        }
    }

    TallenorMakeupPaintKit mMakeupKit;
    MakeupStepData mCurrMakeupStepData;
    Transform mMakeupTarget;
    MeshCollider mMeshCollider;
    GameData mData;

    void Awake()
    {
        // A second instance destroys only its own component. The first instance survives scene
        // loads through DontDestroyOnLoad.
        if (mSharedController != null)
        {
            Destroy(this);
            return;
        }
        DontDestroyOnLoad(this);
        mSharedController = this;
    }

    // Use this for initialization
    void Start()
    {
        // mData is set here, so SetMakeupTarget depends on Start having already run.
        mData = GameData.SharedData;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The mesh reference is detached before the collider is destroyed. This expects
    /// SetMakeupTarget to have created the collider earlier.
    /// </summary>
    public void Clean()
    {
        mMakeupKit = null;
        CleanAssets();
        mMeshCollider.sharedMesh = null;
        Destroy(mMeshCollider);
        mMeshCollider = null;
        mMakeupTarget = null;
    }

    /// <summary>
    /// Drops the texture references held by the current step copy, then drops the copy itself. The
    /// textures are not destroyed, and the caller's original step data keeps its own references.
    /// </summary>
    public void CleanAssets()
    {
        if (mCurrMakeupStepData != null)
        {
            mCurrMakeupStepData.brushMask = null;
            mCurrMakeupStepData.eraseMask = null;
            mCurrMakeupStepData.canvasMask = null;
            mCurrMakeupStepData.patternMask = null;
        }
        mCurrMakeupStepData = null;
    }

    public void SetMakeupTarget(Transform pTarget)
    {
        if (pTarget == null)
        {
            return;
        }
        mMakeupTarget = pTarget;

        //设置皮肤为保存时的状态
        SkinnedMeshRenderer skinMesh = mMakeupTarget.GetComponent<SkinnedMeshRenderer>();
        // On the first call, the renderer's current main texture is stored in GameData. On later
        // calls, that stored texture is put back on the renderer, so the skin returns to its saved
        // state.
        if (mData.mMakeupTexture == null)
        {
            mData.mMakeupTexture = new Texture();
            mData.mMakeupTexture = skinMesh.material.mainTexture;
        }
        else
        {
            skinMesh.material.mainTexture = mData.mMakeupTexture;
        }


        // A mesh collider built from the skinned mesh lets ProcessMakeupUpdate raycast for texture
        // coordinates. A collider from an earlier call is removed first.
        if (mMeshCollider != null)
        {
            Destroy(mMeshCollider);
        }
        mMeshCollider = mMakeupTarget.gameObject.AddComponent<MeshCollider>();
        SkinnedMeshRenderer skinnedMeshRenderer = mMakeupTarget.GetComponent<SkinnedMeshRenderer>();
        mMeshCollider.sharedMesh = skinnedMeshRenderer.sharedMesh;

        // Each target gets a fresh kit and an empty step.
        mMakeupKit = new TallenorMakeupPaintKit(mMakeupTarget.gameObject);
        mCurrMakeupStepData = new MakeupStepData();
    }

    public void ClearMakeupData()
    {
        CleanAssets();
        mCurrMakeupStepData = null;
    }

    /// <summary>
    /// Needs SetMakeupTarget first so the paint kit exists; a copy of pData is then held as the
    /// current step, so clearing it later leaves the caller's step data whole.
    /// </summary>
    public void SetMakeupData(MakeupStepData pData)
    {
        ClearMakeupData();
        mCurrMakeupStepData = pData.Clone();
        mMakeupKit.SetCurrentCanvasLayer(mCurrMakeupStepData.layerId);
        mMakeupKit.CurrentBrush = new TallenorMakeupBrush(mCurrMakeupStepData.brushMask);
        // The brush size is derived from the mask width; for example, a MaskWidth of 63 gives (63
        // + 1) / 2 / 4 = 8.
        mMakeupKit.CurrentBrush.Size = (mMakeupKit.CurrentBrush.MaskWidth + 1) / 2 / 4;
        mMakeupKit.CurrentPaintMask = new TallenorMakeupMask(mCurrMakeupStepData.canvasMask);
        mMakeupKit.CurrentPattern = new TallenorMakeupPattern(mCurrMakeupStepData.patternMask, mCurrMakeupStepData.patternFillMode);
    }

    public void UpdateBrushSize(float pSize)
    {
        mMakeupKit.CurrentBrush.Size = pSize;
    }

    public TallenorMakeupPaintKit MakeupKit
    {
        get
        {
            return mMakeupKit;
        }
    }

    public void ProcessMakeupStart()
    {
    }

    /// <summary>
    /// The ray is cast only against the target's own MeshCollider, so other colliders in the scene
    /// cannot block it. A miss calls PaintEnd, which closes a stroke that leaves the mesh.
    /// </summary>
    public void ProcessMakeupUpdate(Vector3 pPropPoint)
    {
        if (mCurrMakeupStepData == null)
        {
            return;
        }
        Ray ray = Camera.main.ScreenPointToRay(pPropPoint);
        MeshCollider meshCollider = mMakeupTarget.GetComponent<MeshCollider>();

        RaycastHit hit;
        if (meshCollider.Raycast(ray, out hit, Mathf.Infinity))
        {
            mMakeupKit.Paint(hit.textureCoord);
        }
        else
        {
            mMakeupKit.PaintEnd();
        }
    }

    public void ProcessMakeupEnd()
    {
        mMakeupKit.PaintEnd();
    }

    /// <summary>
    /// This and the methods below forward to the paint kit, so they need SetMakeupTarget to have
    /// run.
    /// </summary>
    public void ResetCurrentStepType()
    {
        mMakeupKit.ResetCurrentLayer();
    }

    public void SetCurrentCanvasLayerId(int pId)
    {
        mMakeupKit.SetCurrentCanvasLayer(pId);
    }

    public void ResetAll()
    {
        mMakeupKit.Reset();
    }
}
