/*
 * Collects what one step of a dress panel offers and which style slots it takes.
 * AddDressedSlotInfo must come before the compatibility checks, which only see slots fed in that
 * way. AddAvailableIconItemDatas records accepted items per UI category and adds their slots to
 * DressedSlotInfo for the steps that follow.
 */
using System.Collections.Generic;
using TallenorCommon.DressOrganization;

/// <summary>
/// One step of a dress panel: the UI categories it offers with their icon items. A step does not
/// offer a slot that an earlier step offered; DressedSlotInfo is the earlier steps' slots with
/// this step's.
/// </summary>
public class GameDressUICategoryStepData
{
	/// <summary>
	/// Holds only earlier steps' slots, so this step's own items never rule each other out.
	/// </summary>
	private GameDressedSlotInfo mEarlierSlotInfo = new GameDressedSlotInfo();
	private GameDressedSlotInfo mDressedSlotInfo = new GameDressedSlotInfo();
	private List<TallenorUIDressCategoryData> mAvailableUICategoryDatas = new List<TallenorUIDressCategoryData>();
	private Dictionary<TallenorUIDressCategoryData, List<TallenorDressIconCategoryItemData>> mIconItemDatas = new Dictionary<TallenorUIDressCategoryData, List<TallenorDressIconCategoryItemData>>();

	public List<TallenorUIDressCategoryData> AvailableUICategoryDatas
	{
		get
		{
			return mAvailableUICategoryDatas;
		}
	}

	public GameDressedSlotInfo DressedSlotInfo
	{
		get
		{
			return mDressedSlotInfo;
		}
	}

	public bool HasAvailableIconItemData
	{
		get
		{
			foreach (List<TallenorDressIconCategoryItemData> tItems in mIconItemDatas.Values)
			{
				if (tItems.Count > 0)
				{
					return true;
				}
			}
			return false;
		}
	}

	public void AddDressedSlotInfo(GameDressedSlotInfo pInfo)
	{
		mEarlierSlotInfo.AddSlots(pInfo);
		// Both sets get the earlier slots; only mDressedSlotInfo later also gains this step's
		// slots.
		mDressedSlotInfo.AddSlots(pInfo);
	}

	public bool IsCompatibleWithCategoryData(TallenorDressCategoryItemPackData pData)
	{
		foreach (TallenorDressIconCategoryItemData tItem in pData.ItemDatas.Values)
		{
			if (IsCompatibleWithIconItemData(tItem))
			{
				return true;
			}
		}
		return false;
	}

	public bool IsCompatibleWithIconItemData(TallenorDressIconCategoryItemData pData)
	{
		TallenorDressStyleCategoryItemData tStyleData = pData as TallenorDressStyleCategoryItemData;
		if (tStyleData == null)
		{
			// Items without a style slot are always offered.
			return true;
		}
		return !mEarlierSlotInfo.IsDressed(tStyleData.StyleItemInfo.category);
	}

	/// <summary>
	/// May be called again for the same category, with the same growing list or with more items.
	/// </summary>
	public void AddAvailableIconItemDatas(TallenorUIDressCategoryData pCategory, List<TallenorDressIconCategoryItemData> pItems)
	{
		// An empty list adds neither the category nor any slot.
		if (pItems.Count <= 0)
		{
			return;
		}

		List<TallenorDressIconCategoryItemData> tItems;
		if (!mIconItemDatas.TryGetValue(pCategory, out tItems))
		{
			mAvailableUICategoryDatas.Add(pCategory);
			// The caller's list itself is stored; passing that same list again skips the merge
			// below.
			mIconItemDatas.Add(pCategory, pItems);
			tItems = pItems;
		}
		else if (tItems != pItems)
		{
			// Merges without duplicates, keeping order: stored [a,b] plus [b,c] gives [a,b,c].
			foreach (TallenorDressIconCategoryItemData tItem in pItems)
			{
				if (!tItems.Contains(tItem))
				{
					tItems.Add(tItem);
				}
			}
		}

		// Every call re-adds slots from the whole stored list; AddSlot ignores repeats.
		foreach (TallenorDressIconCategoryItemData tItem in tItems)
		{
			TallenorDressStyleCategoryItemData tStyleData = tItem as TallenorDressStyleCategoryItemData;
			if (tStyleData != null)
			{
				mDressedSlotInfo.AddSlot(tStyleData.StyleItemInfo.category);
			}
		}
	}

	public List<TallenorDressIconCategoryItemData> GetAvailableIconItemDatas(TallenorUIDressCategoryData pCategory)
	{
		List<TallenorDressIconCategoryItemData> tItems;
		if (mIconItemDatas.TryGetValue(pCategory, out tItems))
		{
			return tItems;
		}
		// An unknown category yields a fresh empty list, so changing it changes nothing stored.
		return new List<TallenorDressIconCategoryItemData>();
	}
}
