using System;
using UnityEngine;

namespace TallenorCommon.GlobalCommon
{
	/// <summary>
	/// A store product: its bundle id and the contents that a purchase obtains. The purchase is kept
	/// in PlayerPrefs under a hashed key with a verification value made from the encryption prefix,
	/// so a saved purchase is only restored when both agree.
	/// </summary>
	public class TallenorStoreProductItemData
	{
		private const string PURCHASE_STATUS_KEY_PREFIX = "store_product_purchased_";

		private string mEncryptionPrefix;
		private string mBundleId;
		private TallenorStoreProductItemContentBaseData[] mContents;

		public TallenorStoreProductItemData(string pEncryptionPrefix, string pBundleId, string pTitleKey, TallenorUISpriteButtonData pIconData, string pDescription, TallenorStoreProductItemContentBaseData[] pContents)
		{
			mEncryptionPrefix = pEncryptionPrefix;
			mBundleId = pBundleId;
			mContents = pContents != null ? pContents : new TallenorStoreProductItemContentBaseData[0];
		}

		public string BundleId
		{
			get
			{
				return mBundleId;
			}
		}

		public bool IsContentsObtained
		{
			get
			{
				foreach (TallenorStoreProductItemContentBaseData tContent in mContents)
				{
					if (!tContent.IsObtained())
					{
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Obtains every content as newly bought and saves the purchase.
		/// </summary>
		public void Purchase()
		{
			foreach (TallenorStoreProductItemContentBaseData tContent in mContents)
			{
				tContent.Obtain(true);
			}
			SavePurchaseStatus();
		}

		/// <summary>
		/// A saved purchase whose verification matches obtains its contents again.
		/// </summary>
		public void LoadPurchaseStatus()
		{
			string tKey = PurchaseStatusKey;
			string tHashedKey = tKey.GetHashCode().ToString();
			if (!PlayerPrefs.HasKey(tHashedKey))
			{
				return;
			}

			int tValue = PlayerPrefs.GetInt(tHashedKey);
			string tVerificationKey = (tKey + "_verification").GetHashCode().ToString();
			int tVerificationValue = (mEncryptionPrefix + tValue.ToString()).GetHashCode();
			if (tValue != 1 || tVerificationValue != PlayerPrefs.GetInt(tVerificationKey))
			{
				return;
			}

			foreach (TallenorStoreProductItemContentBaseData tContent in mContents)
			{
				tContent.Obtain(false);
			}
		}

		private string PurchaseStatusKey
		{
			get
			{
				return PURCHASE_STATUS_KEY_PREFIX + mBundleId;
			}
		}

		private void SavePurchaseStatus()
		{
			string tKey = PurchaseStatusKey;
			int tValue = 1;
			PlayerPrefs.SetInt(tKey.GetHashCode().ToString(), tValue);

			string tVerificationKey = (tKey + "_verification").GetHashCode().ToString();
			PlayerPrefs.SetInt(tVerificationKey, (mEncryptionPrefix + tValue.ToString()).GetHashCode());
		}
	}
}
