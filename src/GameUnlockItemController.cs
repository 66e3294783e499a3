using System;
using System.Collections;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// The free unlock of a locked item (on the item's object): the reward video is offered first; when
/// it is watched to the end the unlock effect (unlockEffectObjectPrefab) plays on the item and the
/// result is true. Otherwise the mini store of the dresses pack is offered and the result is false.
/// </summary>
public class GameUnlockItemController : MonoBehaviour
{
	public GameObject unlockEffectObjectPrefab;

	private bool mIsProcessing;

	public IEnumerator ShowRewardAdsUnlockItem(Action<bool> pOnFinished)
	{
		if (mIsProcessing)
		{
			yield break;
		}
		mIsProcessing = true;

		bool tRewarded = false;
		yield return StartCoroutine(TallenorAdRewardController.SharedController.PlayRewardVideo(delegate(bool pRewarded)
		{
			tRewarded = pRewarded;
		}));

		if (tRewarded)
		{
			if (unlockEffectObjectPrefab != null)
			{
				GameObject tEffect = TallenorGlobalDefs.AddChild(gameObject, unlockEffectObjectPrefab);
				ParticleSystem tParticles = tEffect.GetComponent<ParticleSystem>();
				if (tParticles != null)
				{
					tParticles.Play();
				}
			}
		}
		else
		{
			yield return StartCoroutine(GameStoreController.SharedController.UpdateProductInfosAndShowMiniStore(GameStoreProductId.Dresses, true));
		}

		mIsProcessing = false;
		if (pOnFinished != null)
		{
			pOnFinished(tRewarded);
		}
	}
}
