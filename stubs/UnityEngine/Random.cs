// Stand-in for the Unity engine (UnityEngine), which is not in this repository.

namespace UnityEngine
{
	/// <summary>Unity's ranges: int max exclusive, float max inclusive. Seeded alike each run.</summary>
	public static class Random
	{
		private static System.Random sRandom = new System.Random(0);

		public static void InitState(int seed)
		{
			sRandom = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			if (max <= min)
			{
				return min;
			}
			return sRandom.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		public static float value
		{
			get { return (float)(sRandom.Next(0, 16777217) / 16777216.0); }
		}
	}
}
