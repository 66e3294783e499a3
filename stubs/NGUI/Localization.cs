// Stand-in for the NGUI plug-in, which is not in this repository.

/// <summary>No localized texts are shipped, so every key stands for itself.</summary>
public static class Localization
{
	public static string Get(string pKey)
	{
		return pKey;
	}
}
