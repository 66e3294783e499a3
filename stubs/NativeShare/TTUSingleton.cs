// Stand-in for the native share plug-in, which is not in this repository.

/// <summary>One shared instance of T, made at first use.</summary>
public class TTUSingleton<T> where T : new()
{
	private static T mInstance;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = new T();
			}
			return mInstance;
		}
	}
}
