namespace TallenorCommon.DressOrganization
{
	/// <summary>
	/// How a model pack starts: locked until obtained (bought), hidden from the panels.
	/// </summary>
	public class TallenorDressModelPackConfigurationData
	{
		bool mIsLocked;
		bool mIsHidden;

		public TallenorDressModelPackConfigurationData(bool pIsLocked, bool pIsHidden)
		{
			mIsLocked = pIsLocked;
			mIsHidden = pIsHidden;
		}

		public bool IsLocked
		{
			get
			{
				return mIsLocked;
			}
		}

		public bool IsHidden
		{
			get
			{
				return mIsHidden;
			}
		}
	}
}
