namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// One idle animation clip of a character, with its sound.
	/// </summary>
	public class TallenorRoleIdleAnimData
	{
		string mAnimName;
		TallenorRoleIdleAnimAudioData mAudioData;

		/// <summary>
		/// pEffectData: a further effect of the clip; this game passes none.
		/// </summary>
		public TallenorRoleIdleAnimData(string pAnimName, TallenorRoleIdleAnimAudioData pAudioData, object pEffectData)
		{
			mAnimName = pAnimName;
			mAudioData = pAudioData;
		}

		public string AnimName
		{
			get
			{
				return mAnimName;
			}
		}

		public TallenorRoleIdleAnimAudioData AudioData
		{
			get
			{
				return mAudioData;
			}
		}
	}
}
