using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.SceneManagement;

namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// Dresses characters: keeps the player's outfit (one style item per category slot), puts it, or a pending
	/// random outfit, on the character set with SetDressCharacter as one skinned renderer per category, and
	/// starts or stops that character's idle animation.
	/// </summary>
	public class TallenorDressController : MonoBehaviour
	{
		/// <summary>
		/// Outfit slots that the basic dress fills with their first free item and a random outfit fills at random.
		/// </summary>
		static readonly string[] OutfitCategories = new string[] { "hair", "dress", "shoes" };

		static TallenorDressController mSharedController;

		public static TallenorDressController SharedController
		{
			get
			{
				if (mSharedController == null)
				{
					GameObject tGo = new GameObject("TallenorDressController");
					DontDestroyOnLoad(tGo);
					mSharedController = tGo.AddComponent<TallenorDressController>();
				}
				return mSharedController;
			}
		}

		public Dictionary<string, SkinnedMeshRenderer> mDressedSytleItemLinkedRenderers = new Dictionary<string, SkinnedMeshRenderer>();

		Dictionary<GameObject, TallenorDressStyleCategoryItemData> mRendererStyleItems = new Dictionary<GameObject, TallenorDressStyleCategoryItemData>();
		Dictionary<string, TallenorDressStyleCategoryItemData> mCurrStyleItems = new Dictionary<string, TallenorDressStyleCategoryItemData>();
		Dictionary<string, TallenorDressStyleCategoryItemData> mWillAddedStyleItems;
		HashSet<string> mRewardUnlockedItems = new HashSet<string>();
		Transform mCharacter;
		Transform[] mCharacterBones = new Transform[0];
		bool mAllsDressDataPrepareIsReady;
		bool mAllBasicDressPrepareIsReady;

		public bool DressSoundEffectDisabled { get; set; }

		public ParticleSystem MainCharacterSuitEffect { get; set; }

		public bool AllsDressDataPrepareIsReady
		{
			get
			{
				return mAllsDressDataPrepareIsReady;
			}
		}

		public bool AllBasicDressPrepareIsReady
		{
			get
			{
				return mAllBasicDressPrepareIsReady;
			}
		}

		/// <summary>
		/// Items are ready as soon as they are picked, so only an unpicked preparation would be waited for.
		/// </summary>
		public bool AllWillAddedStyleItemsIsReady
		{
			get
			{
				return mAllsDressDataPrepareIsReady;
			}
		}

		public void PrepareDressDatas()
		{
			TallenorDressAssetManager.SharedManager.PrepareItemDatas();
			mAllsDressDataPrepareIsReady = true;
		}

		public bool UiCategoryIconUiAtlasesIsReady(TallenorUIDressCategoryData pData)
		{
			return pData != null && mAllsDressDataPrepareIsReady;
		}

		/// <summary>
		/// The character later calls dress; its bones are the transforms under the child named pRootBoneName.
		/// </summary>
		public void SetDressCharacter(Transform pCharacter, string pRootBoneName)
		{
			mCharacter = pCharacter;
			mCharacterBones = new Transform[0];
			mDressedSytleItemLinkedRenderers.Clear();
			if (mCharacter == null)
			{
				return;
			}
			foreach (Transform tTrans in mCharacter.GetComponentsInChildren<Transform>(true))
			{
				if (tTrans.name == pRootBoneName)
				{
					mCharacterBones = tTrans.GetComponentsInChildren<Transform>(true);
					break;
				}
			}
			foreach (SkinnedMeshRenderer tRenderer in mCharacter.GetComponentsInChildren<SkinnedMeshRenderer>(true))
			{
				TallenorDressStyleCategoryItemData tItem;
				if (mRendererStyleItems.TryGetValue(tRenderer.gameObject, out tItem))
				{
					mDressedSytleItemLinkedRenderers[tItem.StyleItemInfo.category] = tRenderer;
				}
			}
		}

		/// <summary>
		/// Fills the basic body slots and the outfit slots that are still empty with their first item, and dresses
		/// the character.
		/// </summary>
		public void PrepareBasicDress()
		{
			TallenorDressAssetManager tManager = TallenorDressAssetManager.SharedManager;
			List<string> tCategories = new List<string>(TallenorDressAssetManager.BasicCategories);
			tCategories.AddRange(OutfitCategories);
			foreach (string tCategory in tCategories)
			{
				List<TallenorDressStyleCategoryItemData> tItems = tManager.CategoryStyleItems(tCategory);
				if (!mCurrStyleItems.ContainsKey(tCategory) && tItems.Count > 0)
				{
					mCurrStyleItems.Add(tCategory, tItems[0]);
				}
			}
			DressItems(mCurrStyleItems, false);
			mAllBasicDressPrepareIsReady = true;
		}

		/// <summary>
		/// Picks a random outfit (the player's basic body, random outfit items; locked items only with
		/// pIncludeLocked) for the next UpdateStyleItems.
		/// </summary>
		public void PrepareRandomStyleItems(bool pIncludeLocked)
		{
			TallenorDressAssetManager tManager = TallenorDressAssetManager.SharedManager;
			mWillAddedStyleItems = new Dictionary<string, TallenorDressStyleCategoryItemData>();
			foreach (string tCategory in TallenorDressAssetManager.BasicCategories)
			{
				if (mCurrStyleItems.ContainsKey(tCategory))
				{
					mWillAddedStyleItems.Add(tCategory, mCurrStyleItems[tCategory]);
				}
			}
			foreach (string tCategory in OutfitCategories)
			{
				List<TallenorDressStyleCategoryItemData> tChoices = new List<TallenorDressStyleCategoryItemData>();
				foreach (TallenorDressStyleCategoryItemData tItem in tManager.CategoryStyleItems(tCategory))
				{
					if (pIncludeLocked || !StyleItemIsLocked(tItem))
					{
						tChoices.Add(tItem);
					}
				}
				if (tChoices.Count > 0)
				{
					mWillAddedStyleItems.Add(tCategory, tChoices[Random.Range(0, tChoices.Count)]);
				}
			}
		}

		/// <summary>
		/// Dresses the character with the pending random outfit, or else the player's outfit.
		/// pRedressAll rebuilds slots that already hold their item; pShowSuitEffect plays the suit effect when a
		/// dressed category has a light effect; pPlayIdleAnimation starts the character's idle animation.
		/// </summary>
		public void UpdateStyleItems(bool pRedressAll, bool pShowSuitEffect, bool pPlayIdleAnimation)
		{
			Dictionary<string, TallenorDressStyleCategoryItemData> tItems = mWillAddedStyleItems != null ? mWillAddedStyleItems : mCurrStyleItems;
			mWillAddedStyleItems = null;
			if (mCharacter == null)
			{
				return;
			}
			DressItems(tItems, pRedressAll);

			if (pShowSuitEffect && MainCharacterSuitEffect != null)
			{
				foreach (string tCategory in tItems.Keys)
				{
					if (TallenorDressAssetManager.SharedManager.LightEffectIsShown(tCategory))
					{
						MainCharacterSuitEffect.Play();
						break;
					}
				}
			}

			if (pPlayIdleAnimation)
			{
				TallenorRoleIdleAnimationPlayer tPlayer = mCharacter.GetComponent<TallenorRoleIdleAnimationPlayer>();
				if (tPlayer == null)
				{
					tPlayer = mCharacter.gameObject.AddComponent<TallenorRoleIdleAnimationPlayer>();
				}
				tPlayer.enabled = true;
				tPlayer.UpdateAnimationDatas(TallenorDressAssetManager.SharedManager.RoleAnimationData, true, !DressSoundEffectDisabled);
			}
		}

		/// <summary>
		/// Stops the character's idle animation; pStopPose also stops the clip it was showing.
		/// </summary>
		public void StopCharacterIdleAnimation(bool pStopPose = false)
		{
			if (mCharacter == null)
			{
				return;
			}
			TallenorRoleIdleAnimationPlayer tPlayer = mCharacter.GetComponent<TallenorRoleIdleAnimationPlayer>();
			if (tPlayer != null)
			{
				tPlayer.StopAnimation();
				tPlayer.enabled = false;
			}
			if (pStopPose)
			{
				Animation tAnimation = mCharacter.GetComponent<Animation>();
				if (tAnimation != null)
				{
					tAnimation.Stop();
				}
			}
		}

		/// <summary>
		/// Takes every dressed item off pCharacter.
		/// </summary>
		public void CleanDressCharacter(Transform pCharacter)
		{
			if (pCharacter == null)
			{
				return;
			}
			foreach (SkinnedMeshRenderer tRenderer in pCharacter.GetComponentsInChildren<SkinnedMeshRenderer>(true))
			{
				if (mRendererStyleItems.Remove(tRenderer.gameObject))
				{
					Destroy(tRenderer.gameObject);
				}
			}
			if (pCharacter == mCharacter)
			{
				mDressedSytleItemLinkedRenderers.Clear();
			}
		}

		/// <summary>
		/// The item dressed in pCategory on the current character, or null.
		/// </summary>
		public TallenorDressStyleCategoryItemData CurrStyleItemData(string pCategory)
		{
			SkinnedMeshRenderer tRenderer;
			if (!mDressedSytleItemLinkedRenderers.TryGetValue(pCategory, out tRenderer) || tRenderer == null)
			{
				return null;
			}
			return GetDressStyleCategoryItemData(tRenderer.gameObject);
		}

		public TallenorDressStyleCategoryItemData GetDressStyleCategoryItemData(GameObject pGo)
		{
			TallenorDressStyleCategoryItemData tItem;
			if (pGo == null || !mRendererStyleItems.TryGetValue(pGo, out tItem))
			{
				return null;
			}
			return tItem;
		}

		public void AddRewardUnlockDressItem(string pModelItem)
		{
			mRewardUnlockedItems.Add(pModelItem);
		}

		public bool DressItemIsRewardUnlocked(string pModelItem)
		{
			return mRewardUnlockedItems.Contains(pModelItem);
		}

		/// <summary>
		/// Locked while the item's model pack is locked and the item has no reward unlock.
		/// </summary>
		public bool StyleItemIsLocked(TallenorDressStyleCategoryItemData pItem)
		{
			return TallenorDressAssetManager.SharedManager.DressModelPackIsLocked(pItem.StyleItemInfo.modelPack)
				&& !DressItemIsRewardUnlocked(pItem.StyleItemInfo.modelItem);
		}

		void DressItems(Dictionary<string, TallenorDressStyleCategoryItemData> pItems, bool pRedressAll)
		{
			if (mCharacter == null)
			{
				return;
			}
			List<string> tDressedCategories = new List<string>(mDressedSytleItemLinkedRenderers.Keys);
			foreach (string tCategory in tDressedCategories)
			{
				if (!pItems.ContainsKey(tCategory))
				{
					TakeOff(tCategory);
				}
			}
			foreach (KeyValuePair<string, TallenorDressStyleCategoryItemData> tPair in pItems)
			{
				if (!pRedressAll && CurrStyleItemData(tPair.Key) == tPair.Value)
				{
					continue;
				}
				TakeOff(tPair.Key);
				PutOn(tPair.Value);
			}
		}

		void TakeOff(string pCategory)
		{
			SkinnedMeshRenderer tRenderer;
			if (!mDressedSytleItemLinkedRenderers.TryGetValue(pCategory, out tRenderer))
			{
				return;
			}
			mDressedSytleItemLinkedRenderers.Remove(pCategory);
			if (tRenderer != null)
			{
				mRendererStyleItems.Remove(tRenderer.gameObject);
				tRenderer.gameObject.SetActive(false);
				Destroy(tRenderer.gameObject);
			}
		}

		void PutOn(TallenorDressStyleCategoryItemData pItem)
		{
			GameObject tGo = new GameObject(pItem.linkedModelItemInfo.name);
			tGo.transform.SetParent(mCharacter);
			tGo.transform.localPosition = Vector3.zero;
			tGo.transform.localRotation = Quaternion.identity;
			tGo.transform.localScale = Vector3.one;
			tGo.layer = mCharacter.gameObject.layer;
			SkinnedMeshRenderer tRenderer = tGo.AddComponent<SkinnedMeshRenderer>();
			tRenderer.bones = mCharacterBones;
			tRenderer.updateWhenOffscreen = true;
			tRenderer.sharedMaterial = TallenorDressAssetManager.SharedManager.LoadStyleMaterial(pItem.StyleItemInfo.id);
			mRendererStyleItems[tGo] = pItem;
			mDressedSytleItemLinkedRenderers[pItem.StyleItemInfo.category] = tRenderer;
		}
	}
}
