/*
 * Runs three xUnit checks through the game harness. Booting and clicking the start button must
 * dress the character in the map scene and score the dress-up scene. Dress model packs must read
 * as locked until a store content that names them is obtained. A lip-gloss makeup stroke must
 * recolor the face texture only where the canvas mask is opaque, ResetAll must undo it, and the
 * step must still paint after another step was selected. The first test calls GameHarness.Fresh
 * itself before booting, and Dispose calls it again after every test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TallenorCommon.DressOrganization;
using UnityEngine;
using Xunit;

public class DressMakeupTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test and disposes it afterwards, so this runs once at
	/// the end of every test in the class.
	/// </summary>
	public void Dispose()
	{
		GameHarness.Fresh();
	}

	[Fact]
	public void TheFirstSceneSwitchDressesTheCharacterAndTheDressScoreCountsIt()
	{
		GameHarness.Fresh();
		GameMainController tController = GameHarness.Boot();
		// Before any click, no style item has a linked renderer, so the "body" and "dress" entries
		// asserted below must come from the start click.
		Assert.Empty(TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers);

		GameHarness.Click("Main_Start");
		// The loop is advanced before any assert, and the asserts expect the switch to the map
		// scene and the basic dress preparation to have finished by then.
		HostLoop.Run(10f);

		Assert.True(TallenorDressController.SharedController.AllBasicDressPrepareIsReady);
		Assert.Equal(GameSceneId.Map, tController.CurSceneId);
		List<string> tDressed = new List<string>(TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers.Keys);
		Assert.Contains("body", tDressed);
		Assert.Contains("dress", tDressed);
		// The dress renderer must not only exist but also sit directly under the character
		// transform that the controller exposes.
		Assert.Same(tController.SceneCharacterTrans, TallenorDressController.SharedController.mDressedSytleItemLinkedRenderers["dress"].transform.parent);
		Assert.True(GameScoreManager.SharedScore.SceneScore(GameSceneNames.DressUp) > 0);
	}

	[Fact]
	public void DressModelPackStaysLockedUntilAPurchaseObtainsIt()
	{
		// GameData is initialized directly, without booting, before the asset manager is queried
		// for the role dress category.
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
		// At least one role dress item must start in a locked model pack, while the pack
		// model_role_001 must be open from the start.
		Assert.NotEmpty(tLockedItems);
		Assert.False(tManager.DressModelPackIsLocked("model_role_001"));

		// The content names model_role_002 and model_dress_002; obtaining it must unlock
		// model_role_002 but leave model_hair_002, which it does not name, still locked.
		GameStoreProductItemContentDressModelPackData tContent = new GameStoreProductItemContentDressModelPackData("model_role_002", "model_dress_002");
		Assert.False(tContent.IsObtained());
		tContent.Obtain(true);
		Assert.True(tContent.IsObtained());
		Assert.False(tManager.DressModelPackIsLocked("model_role_002"));
		Assert.True(tManager.DressModelPackIsLocked("model_hair_002"));
	}

	[Fact]
	public void AMakeupStrokePaintsTheFaceTextureOnlyInsideTheMask()
	{
		HostLoop.Reset();
		// Clears any makeup texture left in GameData by an earlier test before the controller is
		// created.
		GameData.SharedData.mMakeupTexture = null;
		GameMakeupController tMakeup = new GameObject("makeup").AddComponent<GameMakeupController>();
		HostLoop.Step();

		GameObject tFace = new GameObject("face");
		SkinnedMeshRenderer tRenderer = tFace.AddComponent<SkinnedMeshRenderer>();
		tRenderer.material = Resources.Load<Material>("face_material");
		// The skin is opaque in all 64 columns, and its pixels are copied before painting so each
		// one can be compared afterwards.
		Texture2D tSkin = Filled(64, 64, new Color(0.9f, 0.8f, 0.7f, 1f), 64);
		tRenderer.material.mainTexture = tSkin;
		Color[] tBefore = tSkin.GetPixels(0, 0, 64, 64);

		tMakeup.SetMakeupTarget(tFace.transform);
		MakeupStepData tStep = new MakeupStepData();
		tStep.layerId = (int)MakeupLayerId.LayerId_LipGloss;
		tStep.brushMask = Filled(16, 16, Color.white, 16);
		// The canvas mask is white only in its left 32 columns and clear in the right 32; the
		// right half is the area the stroke must leave untouched.
		tStep.canvasMask = Filled(64, 64, Color.white, 32);
		// The pattern is pure red, which is why a painted pixel is recognized below by r > 0.99
		// and g < 0.01.
		tStep.patternMask = Filled(4, 4, new Color(1f, 0f, 0f, 1f), 4);
		tMakeup.SetMakeupData(tStep);
		tMakeup.UpdateBrushSize(40f);

		HostLoop.PointAt(tFace);
		// With Screen fixed at 1024 by 768, the stroke lands at (256, 384): a quarter of the way
		// across and halfway up.
		tMakeup.ProcessMakeupUpdate(new Vector3(Screen.width * 0.25f, Screen.height * 0.5f, 0f));
		tMakeup.ProcessMakeupEnd();

		Color[] tAfter = tSkin.GetPixels(0, 0, 64, 64);
		int tPainted = 0;
		for (int i = 0; i < tAfter.Length; i++)
		{
			bool tChanged = tAfter[i] != tBefore[i];
			// i runs row by row over the 64-wide texture, so i % 64 is the column. For example, i
			// = 100 is column 36, which is masked and must stay unchanged. In the left half, only
			// pixels that turned pure red are counted.
			if (i % 64 >= 32)
			{
				Assert.False(tChanged);
			}
			else if (tChanged && tAfter[i].r > 0.99f && tAfter[i].g < 0.01f)
			{
				tPainted++;
			}
		}
		Assert.True(tPainted > 0);

		tMakeup.ResetAll();
		// ResetAll must restore every skin pixel exactly, not just remove the red.
		Assert.Equal(tBefore, tSkin.GetPixels(0, 0, 64, 64));

		// Another step, then this one again: it still paints with its own masks.
		MakeupStepData tOther = new MakeupStepData();
		tOther.brushMask = tStep.brushMask;
		tOther.canvasMask = tStep.canvasMask;
		tOther.patternMask = tStep.patternMask;
		// tOther shares the same mask textures but leaves layerId unset, so the only difference
		// between the two steps is the layer.
		tMakeup.SetMakeupData(tOther);
		tMakeup.SetMakeupData(tStep);
		tMakeup.ProcessMakeupUpdate(new Vector3(Screen.width * 0.25f, Screen.height * 0.5f, 0f));
		tMakeup.ProcessMakeupEnd();
		// Only the presence of some pure red pixel is checked here, not the mask boundary.
		Assert.Contains(tSkin.GetPixels(0, 0, 64, 64), c => c.r > 0.99f && c.g < 0.01f);
	}

	/// <summary>
	/// A texture of pColor in its first pOpaqueColumns columns and clear elsewhere.
	/// </summary>
	static Texture2D Filled(int pWidth, int pHeight, Color pColor, int pOpaqueColumns)
	{
		// The format is RGB24, yet this Texture2D stores full Color values, alpha included, so the
		// clear columns keep alpha 0.
		Texture2D tTexture = new Texture2D(pWidth, pHeight, TextureFormat.RGB24, false);
		Color[] tPixels = new Color[pWidth * pHeight];
		for (int i = 0; i < tPixels.Length; i++)
		{
			// Columns at or past pOpaqueColumns get Color.clear. For example, Filled(64, 64,
			// white, 32) leaves index 40 (column 40) clear and makes index 70 (row 1, column 6)
			// white.
			tPixels[i] = i % pWidth < pOpaqueColumns ? pColor : Color.clear;
		}
		tTexture.SetPixels(0, 0, pWidth, pHeight, tPixels);
		tTexture.Apply();
		return tTexture;
	}
}
