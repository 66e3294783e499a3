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
		float[,] tValues;
		switch (pRoleType)
		{
			case RoleTypes.Lian:
				tValues = tData.GetRoleValue(RoleItemTypes.LianDaXiao, pIndex);
				tPlayerData.lianda = tValues[0, 0];
				tPlayerData.lianxiao = tValues[0, 1];
				break;
			case RoleTypes.Yan:
				tValues = tData.GetRoleValue(RoleItemTypes.YanShangXia, pIndex);
				tPlayerData.yanshang = tValues[0, 0];
				tPlayerData.yanxia = tValues[0, 1];
				tValues = tData.GetRoleValue(RoleItemTypes.YanKuanZhai, pIndex);
				tPlayerData.yankuan = tValues[0, 0];
				tPlayerData.yanzhai = tValues[0, 1];
				break;
			case RoleTypes.BiZi:
				tValues = tData.GetRoleValue(RoleItemTypes.BiZiShangXia, pIndex);
				tPlayerData.bizishang = tValues[0, 0];
				tPlayerData.bizixia = tValues[0, 1];
				tValues = tData.GetRoleValue(RoleItemTypes.BiZiKuanZhai, pIndex);
				tPlayerData.bizikuan = tValues[0, 0];
				tPlayerData.bizizhai = tValues[0, 1];
				tValues = tData.GetRoleValue(RoleItemTypes.BiZiGaoDi, pIndex);
				tPlayerData.bizigao = tValues[0, 0];
				tPlayerData.bizidi = tValues[0, 1];
				break;
			case RoleTypes.Zui:
				tValues = tData.GetRoleValue(RoleItemTypes.ZuiHouBao, pIndex);
				tPlayerData.zuibahou = tValues[0, 0];
				tPlayerData.zuibabao = tValues[0, 1];
				tValues = tData.GetRoleValue(RoleItemTypes.ZuiKuanZhai, pIndex);
				tPlayerData.zuibakuan = tValues[0, 0];
				tPlayerData.zuibazhai = tValues[0, 1];
				break;
			case RoleTypes.XiaBa:
				tValues = tData.GetRoleValue(RoleItemTypes.XiaBaChangDuan, pIndex);
				tPlayerData.xiabachang = tValues[0, 0];
				tPlayerData.xiabaduan = tValues[0, 1];
				break;
			default:
				return;
		}
		SetDesignMegaMorph(tPlayerData, GameMainController.SharedController.SceneCharacterTrans);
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
