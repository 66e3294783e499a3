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
			if (!PlayerPrefs.HasKey(HashedStatusKey))
			{
				return;
			}

			int tValue = PlayerPrefs.GetInt(HashedStatusKey);
			if (tValue != 1 || VerificationValue(tValue) != PlayerPrefs.GetInt(HashedVerificationKey))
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

		private string HashedStatusKey
		{
			get
			{
				return PurchaseStatusKey.GetHashCode().ToString();
			}
		}

		private string HashedVerificationKey
		{
			get
			{
				return (PurchaseStatusKey + "_verification").GetHashCode().ToString();
			}
		}

		private int VerificationValue(int pValue)
		{
			return (mEncryptionPrefix + pValue.ToString()).GetHashCode();
		}

		private void SavePurchaseStatus()
		{
			int tValue = 1;
			PlayerPrefs.SetInt(HashedStatusKey, tValue);
			PlayerPrefs.SetInt(HashedVerificationKey, VerificationValue(tValue));
		}
	}
}
