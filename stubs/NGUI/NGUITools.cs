// Stand-in for the NGUI plug-in, which is not in this repository.
using UnityEngine;

public static class NGUITools
{
	private static AudioSource mSoundSource;

	/// <summary>Volume of the UI sounds (0 silences them).</summary>
	public static float soundVolume = 1f;

	public static AudioSource PlaySound(AudioClip pClip)
	{
		return PlaySound(pClip, 1f);
	}

	/// <summary>Plays pClip once through the UI's own audio source; nothing when the clip is missing or the sound is off.</summary>
	public static AudioSource PlaySound(AudioClip pClip, float pVolume)
	{
		float tVolume = pVolume * soundVolume;
		if (pClip == null || tVolume <= 0.01f)
		{
			return null;
		}
		if (mSoundSource == null)
		{
			GameObject tSoundObject = new GameObject("NGUI Sound");
			Object.DontDestroyOnLoad(tSoundObject);
			mSoundSource = tSoundObject.AddComponent<AudioSource>();
		}
		mSoundSource.volume = tVolume;
		mSoundSource.PlayOneShot(pClip);
		return mSoundSource;
	}

	/// <summary>The camera that draws pLayer: a camera of a UI root that sees that layer, else the main camera.</summary>
	public static Camera FindCameraForLayer(int pLayer)
	{
		int tLayerMask = 1 << pLayer;
		for (int i = 0; i < UIRoot.list.Count; i++)
		{
			UIRoot tRoot = UIRoot.list[i];
			if (tRoot == null)
			{
				continue;
			}
			Camera[] tCameras = tRoot.GetComponentsInChildren<Camera>(true);
			for (int j = 0; j < tCameras.Length; j++)
			{
				if ((tCameras[j].cullingMask & tLayerMask) != 0)
				{
					return tCameras[j];
				}
			}
		}
		return Camera.main;
	}

	public static T FindInParents<T>(GameObject pGo) where T : Component
	{
		if (pGo == null)
		{
			return null;
		}
		Transform tTrans = pGo.transform;
		while (tTrans != null)
		{
			T tComponent = tTrans.gameObject.GetComponent<T>();
			if (tComponent != null)
			{
				return tComponent;
			}
			tTrans = tTrans.parent;
		}
		return null;
	}
}
