using System.Collections.Generic;
using TallenorCommon.DressOrganization;
using Xunit;

public class DressMakeupTests
{
	[Fact]
	public void DressModelPackStaysLockedUntilAPurchaseObtainsIt()
	{
		GameData.SharedData.Init();
		TallenorDressAssetManager tManager = TallenorDressAssetManager.SharedManager;

		TallenorUIDressCategoryData tRoleDress = tManager.DressUICategoryData("roledress");
		List<string> tLockedItems = new List<string>();
		foreach (TallenorDressCategoryItemPackData tPack in tRoleDress.CategoryItemPackDatas)
		{
			foreach (TallenorDressIconCategoryItemData tItem in tPack.ItemDatas.Values)
			{
				TallenorDressStyleCategoryItemData tStyleItem = (TallenorDressStyleCategoryItemData)tItem;
				if (tManager.DressModelPackIsLocked(tStyleItem.StyleItemInfo.modelPack))
				{
					tLockedItems.Add(tStyleItem.StyleItemInfo.id);
				}
			}
		}
		Assert.NotEmpty(tLockedItems);
		Assert.False(tManager.DressModelPackIsLocked("model_role_001"));

		GameStoreProductItemContentDressModelPackData tContent = new GameStoreProductItemContentDressModelPackData("model_role_002", "model_dress_002");
		Assert.False(tContent.IsObtained());
		tContent.Obtain(true);
		Assert.True(tContent.IsObtained());
		Assert.False(tManager.DressModelPackIsLocked("model_role_002"));
		Assert.True(tManager.DressModelPackIsLocked("model_hair_002"));
	}
}
