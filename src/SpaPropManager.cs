/*
 * Loads the spa prop configuration from the SpaPropConfigs XML resource into a list of categories,
 * each holding its item models, and answers lookups on that list and item counts per category.
 * Parsing of the categories node is handed to SpaPropModelKit, and the list is filled once in the
 * constructor. Each SpaItemPropModel owns its brush, mask and pattern: InitPaintKitDates loads
 * them once from paintMask and brush/brush, InitPaintKit pushes them with the item's layer, brush
 * size and erase flag into a TallenorMakeupPaintKit, and DestoryPaintKit drops them and frees
 * unused assets.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using TallenorCommon.MakeupSalon;

/// <summary>
/// 保存spa类别玩具信息的管理类
/// </summary>
public class SpaPropManager
{
	private List<SpaCategoryPropModel>		mSpaCategoryPropModels;

	public SpaPropManager()
	{
		mSpaCategoryPropModels = new List<SpaCategoryPropModel>();
		LoadSpaRootPropInfoDataFromXmlFile(ConfigFilePath);
	}
	
	private static string ConfigFilePath = "SpaPropConfigs";
	//Load spa prop info from xml file
	private void LoadSpaRootPropInfoDataFromXmlFile(string pPath)
	{
		// If Resources.Load finds no asset it returns null and the ToString call throws.
		string configData = Resources.Load (pPath).ToString();
		
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(configData);
		
		if(doc == null)
		{
			Debug.LogError("doc is null.");
			return;
		}
		
		XmlElement root = doc.DocumentElement;

		// The XPath is absolute, so the categorys element has to be the document root.
		XmlNode categorysNode = root.SelectSingleNode("/categorys");

		SpaPropModelKit.LoadSpaCategoryPropInfoDataFromXmlFile(mSpaCategoryPropModels, categorysNode);
	}
	
	public List<SpaCategoryPropModel> SpaCategoryPropModels()
	{
		return mSpaCategoryPropModels;
	}
	
	/// <summary>
	/// Returns the item count of the first category whose name matches exactly, or 0 when none
	/// matches.
	/// </summary>
	public int CategoryItemNum(string pCategoty)
	{
		foreach (SpaCategoryPropModel category in mSpaCategoryPropModels) {
			if(category.category == pCategoty){
				return category.mItems.Count;
			}
		}	
		return 0;
	}
}

/// <summary>
/// spa道具category 类
/// </summary>
public class SpaCategoryPropModel
{
	public string category;
	public int layer;
	public int texLayer;
	public string initPaint;
	/// <summary>
	/// The same list is also exposed read-only through Items.
	/// </summary>
	public List<SpaItemPropModel> mItems;

	public SpaCategoryPropModel()
	{
		mItems = new List<SpaItemPropModel>();
	}

	public List<SpaItemPropModel> Items
	{
		get {
			return mItems;
		}
	}
}

/// <summary>
/// spa 道具model类
/// </summary>
public class SpaItemPropModel
{
	public string name;
	public OperateMode operateMode;
	public float brushSize;
	public string paintMask;
	public bool erase;
	public SpaCategoryPropModel mSpaCategoryPropModel;
	public string textureUI;
	public string textureProp;
	public Vector3 texturePos;
	public Vector3 resPointPos;
	public string voice;

	public TallenorMakeupPaintKit PaintKit;

	public GameObject mInstance;

	public int layer;

	public int texLayer;

	public TallenorMakeupPattern.FillMode mFillMode;
	public TallenorMakeupBrush mTallenorMakeupBrush;
	public TallenorMakeupMask mTallenorMakeupMask; 
	public TallenorMakeupPattern mTallenorMakeupPattern;

	/// <summary>
	/// Set by InitPaintKitDates and cleared by DestoryPaintKit, so the textures are loaded only
	/// once per init and destroy cycle.
	/// </summary>
	private bool hasInitPaintKitData;

	public SpaItemPropModel()
	{
		mInstance = null;
		mSpaCategoryPropModel = null;
		PaintKit = null;
		hasInitPaintKitData = false;
	}

	public GameObject Instance
	{
		get{
			return mInstance;
		}
		set{
			mInstance = value;
		}
	}

	/// <summary>
	/// 初始化该领域PaintKit的相关数据
	/// </summary>
	public void InitPaintKitDates()
	{
		// Items without a paintMask get no brush, mask or pattern.
		if (paintMask == null) {
						return;
				}

		if (hasInitPaintKitData) {
						return;
				}

		// The same mask texture feeds both the mask and the pattern, so mFillMode has to be set
		// before this call.
		Texture2D maskTexture2D = Resources.Load (paintMask) as Texture2D;
		mTallenorMakeupBrush = new TallenorMakeupBrush(Resources.Load("brush/brush") as Texture2D);
		
		mTallenorMakeupMask = new TallenorMakeupMask(maskTexture2D);
		mTallenorMakeupPattern = new TallenorMakeupPattern(maskTexture2D, mFillMode);

		hasInitPaintKitData = true;
	}

	/// <summary>
	/// 初始化该领域的PaintKit
	/// </summary>
	/// <param name="pPaintKit">P paint kit.</param>
	public void InitPaintKit(TallenorMakeupPaintKit pPaintKit)
	{
		// InitPaintKitDates has to run first; otherwise mTallenorMakeupBrush is null and reading
		// its MaskWidth throws.
		if (pPaintKit != null)
		{
			pPaintKit.SetCurrentCanvasLayer(layer);
			// Size is then set to MaskWidth times brushSize, e.g. a MaskWidth of 64 with brushSize
			// 0.5 gives 32.
			pPaintKit.CurrentBrush = mTallenorMakeupBrush;
			// set brush size from xml file
			pPaintKit.CurrentBrush.Size = mTallenorMakeupBrush.MaskWidth * brushSize;
			pPaintKit.CurrentPaintMask = mTallenorMakeupMask;
			pPaintKit.CurrentPattern = mTallenorMakeupPattern;
			pPaintKit.IsEraseMode = erase;
			PaintKit = pPaintKit;
		}
	}

    /// <summary>
	/// 销毁该领域的PaintKit
	/// </summary>
    public void DestoryPaintKit()
    {
        // Runs only when a paint kit was attached; clearing hasInitPaintKitData lets
        // InitPaintKitDates load the textures again next time.
        if (PaintKit != null)
        {

            PaintKit = null;
			mTallenorMakeupBrush = null;
			mTallenorMakeupMask = null;
			mTallenorMakeupPattern = null;
			hasInitPaintKitData = false;
			// With the references above dropped, UnloadUnusedAssets can free the brush and mask
			// textures if nothing else holds them, and GC.Collect forces a managed collection.
			Resources.UnloadUnusedAssets ();
			System.GC.Collect();
        }
    }
}
