using System.Collections.Generic;

namespace TallenorCommon.SceneManagement
{
	/// <summary>
	/// What a character idles with: a basic clip that loops, and special clips that take turns with it.
	/// </summary>
	public class TallenorRoleIdleAnimPlayerData
	{
		public enum AnimSwitchMode
		{
			/// <summary>The special clips in their order, over and over.</summary>
			SpecialOneByOne,
			/// <summary>The special clips in their order once; then the basic clip only.</summary>
			SpecialOneByOneOnce,
			/// <summary>A random special clip, never the same one twice in a row.</summary>
			SpecialRandomDifferently,
		}

		AnimSwitchMode mMode;
		float mInterval;
		TallenorRoleIdleAnimData mBasicAnim;
		List<TallenorRoleIdleAnimData> mSpecialAnims;

		/// <summary>
		/// pInterval: seconds of the basic clip between two special clips; negative: no special clip.
		/// </summary>
		public TallenorRoleIdleAnimPlayerData(AnimSwitchMode pMode, float pInterval, TallenorRoleIdleAnimData pBasicAnim, List<TallenorRoleIdleAnimData> pSpecialAnims = null)
		{
			mMode = pMode;
			mInterval = pInterval;
			mBasicAnim = pBasicAnim;
			mSpecialAnims = pSpecialAnims;
		}

		public AnimSwitchMode Mode
		{
			get
			{
				return mMode;
			}
		}

		public float Interval
		{
			get
			{
				return mInterval;
			}
		}

		public TallenorRoleIdleAnimData BasicAnim
		{
			get
			{
				return mBasicAnim;
			}
		}

		/// <summary>
		/// Read when the player switches, so clips filled in later are used.
		/// </summary>
		public List<TallenorRoleIdleAnimData> SpecialAnims
		{
			get
			{
				return mSpecialAnims;
			}
		}
	}
}
