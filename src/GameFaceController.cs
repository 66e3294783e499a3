using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.DressOrganization;

/// <summary>
/// Shapes characters' faces: the face morphs (the face mesh's blend shapes, in the order of the player model's
/// shape values from lianda to xiabaduan), the skin colour and the design recolours of dressed items. A face change asked for with
/// ChanceFaceType = UpDate is applied to the main character on the next frame.
/// </summary>
public class GameFaceController : MonoBehaviour
{
	public enum PlayStatus
	{
		None,
		UpDate,
	}

	static GameFaceController mSharedController;

	public static GameFaceController SharedController
	{
		get
		{
			if (mSharedController == null)
			{
				GameObject tGo = new GameObject("GameFaceController");
				DontDestroyOnLoad(tGo);
				mSharedController = tGo.AddComponent<GameFaceController>();
			}
			return mSharedController;
		}
	}

	public PlayStatus ChanceFaceType { get; set; }

	void Update()
	{
		if (ChanceFaceType != PlayStatus.UpDate)
		{
			return;
		}
		GameData tData = GameData.SharedData;
		SetDesignMegaMorph(tData.CurrentPlayerDatas(tData.CurrentPlayerType), GameMainController.SharedController.SceneCharacterTrans);
		ChanceFaceType = PlayStatus.None;
	}

	/// <summary>
	/// Gives pCharacter the look of pPlayerData: its face morphs, skin colour and design recolours.
	/// </summary>
	public void SetDesignMegaMorph(GamePlayerDataModel pPlayerData, Transform pCharacter)
	{
		if (pPlayerData == null || pCharacter == null)
		{
			return;
		}
		float[] tWeights = new float[]
		{
			pPlayerData.lianda, pPlayerData.lianxiao,
			pPlayerData.yanshang, pPlayerData.yanxia, pPlayerData.yankuan, pPlayerData.yanzhai,
			pPlayerData.bizishang, pPlayerData.bizixia, pPlayerData.bizikuan, pPlayerData.bizizhai, pPlayerData.bizigao, pPlayerData.bizidi,
			pPlayerData.zuibahou, pPlayerData.zuibabao, pPlayerData.zuibakuan, pPlayerData.zuibazhai,
			pPlayerData.xiabachang, pPlayerData.xiabaduan
		};
		SkinnedMeshRenderer tFace = DressedRenderer(pCharacter, "face");
		if (tFace != null)
		{
			for (int i = 0; i < tWeights.Length; i++)
			{
				tFace.SetBlendShapeWeight(i, tWeights[i]);
			}
		}

		Color tSkinColor = GameData.SharedData.ChangeColorToColor(pPlayerData.skinColor);
		tSkinColor.a = 1f;
		SetSkinColor(pCharacter, "body", tSkinColor);
		SetSkinColor(pCharacter, "face", tSkinColor);

		if (pPlayerData.designDresses == null)
		{
			return;
		}
		foreach (KeyValuePair<string, string> tDesign in pPlayerData.designDresses)
		{
			SkinnedMeshRenderer tRenderer = DressedRenderer(pCharacter, tDesign.Key);
			if (tRenderer != null && tRenderer.material != null)
			{
				tRenderer.material.mainTexture = Resources.Load<Texture>(tDesign.Value);
			}
		}
	}

	/// <summary>
	/// Sets one face part of the current player to the pIndex-th of its preset shapes and shows it on the
	/// main character.
	/// </summary>
	public void SetTypeMegaMorph(RoleTypes pRoleType, int pIndex)
	{
		GameData tData = GameData.SharedData;
		GamePlayerDataModel tPlayerData = tData.CurrentPlayerDatas(tData.CurrentPlayerType);
		if (tPlayerData == null)
		{
			return;
		}
		switch (pRoleType)
		{
			case RoleTypes.Lian:
				SetShapePair(tData, RoleItemTypes.LianDaXiao, pIndex, ref tPlayerData.lianda, ref tPlayerData.lianxiao);
				break;
			case RoleTypes.Yan:
				SetShapePair(tData, RoleItemTypes.YanShangXia, pIndex, ref tPlayerData.yanshang, ref tPlayerData.yanxia);
				SetShapePair(tData, RoleItemTypes.YanKuanZhai, pIndex, ref tPlayerData.yankuan, ref tPlayerData.yanzhai);
				break;
			case RoleTypes.BiZi:
				SetShapePair(tData, RoleItemTypes.BiZiShangXia, pIndex, ref tPlayerData.bizishang, ref tPlayerData.bizixia);
				SetShapePair(tData, RoleItemTypes.BiZiKuanZhai, pIndex, ref tPlayerData.bizikuan, ref tPlayerData.bizizhai);
				SetShapePair(tData, RoleItemTypes.BiZiGaoDi, pIndex, ref tPlayerData.bizigao, ref tPlayerData.bizidi);
				break;
			case RoleTypes.Zui:
				SetShapePair(tData, RoleItemTypes.ZuiHouBao, pIndex, ref tPlayerData.zuibahou, ref tPlayerData.zuibabao);
				SetShapePair(tData, RoleItemTypes.ZuiKuanZhai, pIndex, ref tPlayerData.zuibakuan, ref tPlayerData.zuibazhai);
				break;
			case RoleTypes.XiaBa:
				SetShapePair(tData, RoleItemTypes.XiaBaChangDuan, pIndex, ref tPlayerData.xiabachang, ref tPlayerData.xiabaduan);
				break;
			default:
				return;
		}
		SetDesignMegaMorph(tPlayerData, GameMainController.SharedController.SceneCharacterTrans);
	}

	/// <summary>
	/// Sets a pair of face morphs to the pIndex-th preset of pItemType.
	/// </summary>
	static void SetShapePair(GameData pData, RoleItemTypes pItemType, int pIndex, ref float pFirst, ref float pSecond)
	{
		float[,] tValues = pData.GetRoleValue(pItemType, pIndex);
		pFirst = tValues[0, 0];
		pSecond = tValues[0, 1];
	}

	void SetSkinColor(Transform pCharacter, string pCategory, Color pColor)
	{
		SkinnedMeshRenderer tRenderer = DressedRenderer(pCharacter, pCategory);
		if (tRenderer != null && tRenderer.material != null)
		{
			tRenderer.material.color = pColor;
		}
	}

	static SkinnedMeshRenderer DressedRenderer(Transform pCharacter, string pCategory)
	{
		TallenorDressController tDressController = TallenorDressController.SharedController;
		foreach (SkinnedMeshRenderer tRenderer in pCharacter.GetComponentsInChildren<SkinnedMeshRenderer>(true))
		{
			TallenorDressStyleCategoryItemData tItem = tDressController.GetDressStyleCategoryItemData(tRenderer.gameObject);
			if (tItem != null && tItem.StyleItemInfo.category == pCategory)
			{
				return tRenderer;
			}
		}
		return null;
	}
}
