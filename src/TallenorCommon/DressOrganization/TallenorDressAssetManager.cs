using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.SceneManagement;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// Holds the dress catalog: UI categories, model packs with their lock state, and the items they hold.
	/// Model packs are named "model_GROUP_NNN". Every group named by a configured pack also has the free
	/// base pack "model_GROUP_001". A style category belongs to the longest group its name starts with,
	/// otherwise to "basic". Pack NNN holds, for each of its categories, the models MMM from
	/// (NNN - 1) * ModelsPerPack + 1 on, each in VariantsPerModel variants VVV: the model items
	/// "CATEGORY_MMM_VVV", each dressed as the style item of the same id.
	/// </summary>
	public class TallenorDressAssetManager
	{
		public const string BasicGroup = "basic";
		public const int ModelsPerPack = 10;
		public const int VariantsPerModel = 4;

		static TallenorDressAssetManager mSharedManager;

		public static TallenorDressAssetManager SharedManager
		{
			get
			{
				if (mSharedManager == null)
				{
					mSharedManager = new TallenorDressAssetManager();
				}
				return mSharedManager;
			}
		}

		/// <summary>
		/// The style categories of the character's own body, dressed before any outfit.
		/// </summary>
		public static readonly string[] BasicCategories = new string[] { "body", "face" };

		List<TallenorUIDressCategoryData> mUICategoryDatas = new List<TallenorUIDressCategoryData>();
		Dictionary<string, TallenorDressModelPackConfigurationData> mModelPackConfigurations = new Dictionary<string, TallenorDressModelPackConfigurationData>();
		HashSet<string> mUnlockedModelPacks = new HashSet<string>();
		HashSet<string> mNewUnlockedModelPacks = new HashSet<string>();
		Dictionary<string, bool> mLightEffectCategories = new Dictionary<string, bool>();
		HashSet<string> mLightEffectAlwaysCategories = new HashSet<string>();
		TallenorRoleIdleAnimPlayerData mRoleAnimationData;

		Dictionary<string, List<TallenorDressStyleCategoryItemData>> mCategoryItems;
		Dictionary<string, TallenorDressGlobalCatetoryInfo> mCategoryInfos = new Dictionary<string, TallenorDressGlobalCatetoryInfo>();
		Dictionary<string, Material> mLoadedStyleMaterials = new Dictionary<string, Material>();

		/// <summary>
		/// Adds a UI category, replacing one of the same name.
		/// </summary>
		public void AddUICategoryData(TallenorUIDressCategoryData pData)
		{
			mUICategoryDatas.RemoveAll(delegate(TallenorUIDressCategoryData pOld) { return pOld.Name == pData.Name; });
			mUICategoryDatas.Add(pData);
			mCategoryItems = null;
		}

		/// <summary>
		/// Sets the model packs' configuration; every pack starts again as configured, until obtained.
		/// </summary>
		public void InitConfigurationDatas(Dictionary<string, TallenorDressModelPackConfigurationData> pDatas)
		{
			mModelPackConfigurations = new Dictionary<string, TallenorDressModelPackConfigurationData>(pDatas);
			mUnlockedModelPacks.Clear();
			mNewUnlockedModelPacks.Clear();
			mCategoryItems = null;
		}

		/// <summary>
		/// pDatas: categories whose dressed items may show a light effect (value: shown by default);
		/// pAlwaysCategories: categories that always show it.
		/// </summary>
		public void InitLightEffectCategoryConfigurationDatas(Dictionary<string, bool> pDatas, HashSet<string> pAlwaysCategories)
		{
			mLightEffectCategories = new Dictionary<string, bool>(pDatas);
			mLightEffectAlwaysCategories = new HashSet<string>(pAlwaysCategories);
		}

		public void InitRoleAnimationConfigurationDatas(TallenorRoleIdleAnimPlayerData pData)
		{
			mRoleAnimationData = pData;
		}

		public TallenorRoleIdleAnimPlayerData RoleAnimationData
		{
			get
			{
				return mRoleAnimationData;
			}
		}

		public bool LightEffectIsShown(string pCategory)
		{
			bool tShown;
			return mLightEffectAlwaysCategories.Contains(pCategory) || (mLightEffectCategories.TryGetValue(pCategory, out tShown) && tShown);
		}

		public bool DressModelPackIsLocked(string pModelPack)
		{
			TallenorDressModelPackConfigurationData tData;
			if (!mModelPackConfigurations.TryGetValue(pModelPack, out tData))
			{
				return false;
			}
			return tData.IsLocked && !mUnlockedModelPacks.Contains(pModelPack);
		}

		public bool DressModelPackIsHidden(string pModelPack)
		{
			TallenorDressModelPackConfigurationData tData;
			return mModelPackConfigurations.TryGetValue(pModelPack, out tData) && tData.IsHidden;
		}

		/// <summary>
		/// Unlocks the packs for this run (the store obtains bought content again at each start). A new purchase
		/// marks the packs' items and their categories as new.
		/// </summary>
		public void UnlockDressModelPack(string[] pModelPacks, bool pIsPurchasedNew)
		{
			if (pModelPacks == null)
			{
				return;
			}
			foreach (string tPack in pModelPacks)
			{
				mUnlockedModelPacks.Add(tPack);
				if (pIsPurchasedNew)
				{
					mNewUnlockedModelPacks.Add(tPack);
				}
			}
			if (!pIsPurchasedNew)
			{
				return;
			}
			PrepareItemDatas();
			foreach (TallenorUIDressCategoryData tUIData in mUICategoryDatas)
			{
				foreach (TallenorDressCategoryItemPackData tPackData in tUIData.CategoryItemPackDatas)
				{
					foreach (TallenorDressIconCategoryItemData tItem in tPackData.ItemDatas.Values)
					{
						TallenorDressStylePackInfo tPackInfo = (TallenorDressStylePackInfo)tItem.linkedIconPackBundleData.IconPackInfo;
						if (System.Array.IndexOf(pModelPacks, tPackInfo.name) >= 0)
						{
							tUIData.IsNew = true;
						}
						break;
					}
				}
			}
		}

		public bool DressStylePackIsItemNewUnlocked(TallenorDressStylePackInfo pPack, string pItemId)
		{
			return pPack != null && mNewUnlockedModelPacks.Contains(pPack.name);
		}

		public TallenorUIDressCategoryData DressUICategoryData(string pCategory)
		{
			PrepareItemDatas();
			foreach (TallenorUIDressCategoryData tData in mUICategoryDatas)
			{
				if (tData.Name == pCategory)
				{
					return tData;
				}
			}
			return null;
		}

		/// <summary>
		/// Where a category is looked at: every category shows the whole character where the dress scenes place it.
		/// </summary>
		public TallenorDressGlobalCatetoryInfo GetDressCategoryInfo(string pCategory)
		{
			TallenorDressGlobalCatetoryInfo tInfo;
			if (!mCategoryInfos.TryGetValue(pCategory, out tInfo))
			{
				tInfo = new TallenorDressGlobalCatetoryInfo(new Vector3(0.16f, -3.27f, 0f), 6.0f, 0f);
				mCategoryInfos.Add(pCategory, tInfo);
			}
			return tInfo;
		}

		/// <summary>
		/// Every style item of a category, in model order; empty for an unknown category.
		/// </summary>
		public List<TallenorDressStyleCategoryItemData> CategoryStyleItems(string pCategory)
		{
			PrepareItemDatas();
			List<TallenorDressStyleCategoryItemData> tItems;
			if (!mCategoryItems.TryGetValue(pCategory, out tItems))
			{
				return new List<TallenorDressStyleCategoryItemData>();
			}
			return tItems;
		}

		/// <summary>
		/// Builds the items of every category from the configured packs (once, until the configuration changes).
		/// </summary>
		public void PrepareItemDatas()
		{
			if (mCategoryItems != null)
			{
				return;
			}
			mCategoryItems = new Dictionary<string, List<TallenorDressStyleCategoryItemData>>();

			Dictionary<string, int> tGroupPackCounts = new Dictionary<string, int>();
			tGroupPackCounts[BasicGroup] = 1;
			foreach (string tPack in mModelPackConfigurations.Keys)
			{
				string tGroup;
				int tNumber;
				if (!ParseModelPackName(tPack, out tGroup, out tNumber))
				{
					continue;
				}
				int tCount;
				tGroupPackCounts.TryGetValue(tGroup, out tCount);
				tGroupPackCounts[tGroup] = Mathf.Max(tCount, tNumber);
			}

			Dictionary<string, TallenorDressIconPackBundleData> tBundles = new Dictionary<string, TallenorDressIconPackBundleData>();
			foreach (string tCategory in AllCategories())
			{
				string tGroup = GroupOfCategory(tCategory, tGroupPackCounts.Keys);
				List<TallenorDressStyleCategoryItemData> tItems = new List<TallenorDressStyleCategoryItemData>();
				for (int tPackNumber = 1; tPackNumber <= tGroupPackCounts[tGroup]; tPackNumber++)
				{
					string tPack = ModelPackName(tGroup, tPackNumber);
					TallenorDressIconPackBundleData tBundle;
					if (!tBundles.TryGetValue(tPack, out tBundle))
					{
						tBundle = new TallenorDressIconPackBundleData(new TallenorDressStylePackInfo(tPack));
						tBundles.Add(tPack, tBundle);
					}
					for (int i = 1; i <= ModelsPerPack; i++)
					{
						string tModel = tCategory + "_" + ((tPackNumber - 1) * ModelsPerPack + i).ToString("000");
						for (int v = 1; v <= VariantsPerModel; v++)
						{
							string tModelItem = tModel + "_" + v.ToString("000");
							string tAtlas = "uiatlas_icon_" + tCategory;
							TallenorDressItemInfo tModelInfo = new TallenorDressItemInfo(tModelItem, tModelItem, tAtlas);
							TallenorDressStyleItemInfo tStyleInfo = new TallenorDressStyleItemInfo(tModelItem, tCategory, tModelItem, tPack, tAtlas);
							tItems.Add(new TallenorDressStyleCategoryItemData(tStyleInfo, tModelInfo, tBundle));
						}
					}
				}
				mCategoryItems[tCategory] = tItems;
			}

			foreach (TallenorUIDressCategoryData tUIData in mUICategoryDatas)
			{
				tUIData.CategoryItemPackDatas.Clear();
				Dictionary<string, TallenorDressCategoryItemPackData> tPackDatas = new Dictionary<string, TallenorDressCategoryItemPackData>();
				foreach (string tCategory in tUIData.Categories)
				{
					foreach (TallenorDressStyleCategoryItemData tItem in mCategoryItems[tCategory])
					{
						TallenorDressCategoryItemPackData tPackData;
						if (!tPackDatas.TryGetValue(tItem.StyleItemInfo.modelPack, out tPackData))
						{
							tPackData = new TallenorDressCategoryItemPackData();
							tPackDatas.Add(tItem.StyleItemInfo.modelPack, tPackData);
							tUIData.CategoryItemPackDatas.Add(tPackData);
						}
						tPackData.ItemDatas.Add(tItem.StyleItemInfo.id, tItem);
					}
				}
			}
		}

		List<string> AllCategories()
		{
			List<string> tCategories = new List<string>(BasicCategories);
			foreach (TallenorUIDressCategoryData tUIData in mUICategoryDatas)
			{
				foreach (string tCategory in tUIData.Categories)
				{
					if (!tCategories.Contains(tCategory))
					{
						tCategories.Add(tCategory);
					}
				}
			}
			return tCategories;
		}

		static string GroupOfCategory(string pCategory, IEnumerable<string> pGroups)
		{
			string tBest = BasicGroup;
			int tBestLength = 0;
			foreach (string tGroup in pGroups)
			{
				if (tGroup.Length > tBestLength && pCategory.StartsWith(tGroup))
				{
					tBest = tGroup;
					tBestLength = tGroup.Length;
				}
			}
			return tBest;
		}

		static string ModelPackName(string pGroup, int pNumber)
		{
			return "model_" + pGroup + "_" + pNumber.ToString("000");
		}

		static bool ParseModelPackName(string pPack, out string pGroup, out int pNumber)
		{
			pGroup = null;
			pNumber = 0;
			int tLast = pPack.LastIndexOf('_');
			if (!pPack.StartsWith("model_") || tLast <= 6 || !int.TryParse(pPack.Substring(tLast + 1), out pNumber))
			{
				return false;
			}
			pGroup = pPack.Substring(6, tLast - 6);
			return true;
		}

		/// <summary>
		/// The material of a style item with the style's texture, loaded once and kept until CleanAllUnusedModelDatas.
		/// </summary>
		public Material LoadStyleMaterial(string pStyleId)
		{
			Material tMaterial;
			if (!mLoadedStyleMaterials.TryGetValue(pStyleId, out tMaterial))
			{
				tMaterial = Resources.Load<Material>(pStyleId);
				tMaterial.mainTexture = Resources.Load<Texture>(pStyleId);
				mLoadedStyleMaterials.Add(pStyleId, tMaterial);
			}
			return tMaterial;
		}

		/// <summary>
		/// Drops the kept style materials; dressed renderers keep theirs.
		/// </summary>
		public void CleanAllUnusedModelDatas()
		{
			mLoadedStyleMaterials.Clear();
		}

		/// <summary>
		/// Icon atlases are loaded with the panels and need no release here.
		/// </summary>
		public void CleanAllUnusedUiAtlasDatas()
		{
		}
	}
}
