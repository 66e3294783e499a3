/*
 * TallenorRoleIdleAnimationPlayer loads the name through Resources as an AudioClip, and the loop
 * flag sets its AudioSource's looping.
 */
namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// The sound played with an idle animation clip.
	/// </summary>
	public class TallenorRoleIdleAnimAudioData
	{
		string mAudioResourceName;
		bool mAudioIsLoop;

		public TallenorRoleIdleAnimAudioData(string pAudioResourceName, bool pAudioIsLoop)
		{
			mAudioResourceName = pAudioResourceName;
			mAudioIsLoop = pAudioIsLoop;
		}

		public string AudioResourceName
		{
			get
			{
				return mAudioResourceName;
			}
		}

		public bool AudioIsLoop
		{
			get
			{
				return mAudioIsLoop;
			}
		}
	}
}
