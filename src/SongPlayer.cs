using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
/// Plays a concert song: its chart (SongData), the backing track (bgAudioScource) and the guitar
/// track (the AudioSource on this object), which is silenced while the player misses. The song's
/// clock follows the time of the backing track, advanced by the frame time between the audio's
/// updates, and the song finishes when the clock passes its last note.
/// </summary>
public class SongPlayer : MonoBehaviour
{
	/// <summary>
	/// Seconds after the end of the last note before the song finishes.
	/// </summary>
	private const float SongEndDelay = 2.0f;
	/// <summary>
	/// How far the clock may drift from the audio time before it is set to it.
	/// </summary>
	private const float MaxAudioDrift = 0.1f;

	public AudioSource bgAudioScource;
	public SongData Song;
	/// <summary>
	/// The song's clock in seconds.
	/// </summary>
	public float SmoothAudioTime;

	private bool mIsPlaying;
	private bool mGuitarIsPlaying;
	private float mLastAudioTime;
	private AudioSource mGuitarAudioSource;

	private AudioSource GuitarAudioSource
	{
		get
		{
			if (mGuitarAudioSource == null)
			{
				mGuitarAudioSource = GetComponent<AudioSource>();
			}
			return mGuitarAudioSource;
		}
	}

	/// <summary>
	/// Chart "Dance/guitar_easy" and tracks "music/guitar_easy_bg" and "music/guitar_easy_guitar"
	/// for the guitar at easy level.
	/// </summary>
	public void SetSong(DanceType pDanceType, RockType pRockType)
	{
		string tName = pDanceType.ToString().ToLower() + "_" + pRockType.ToString().ToLower();
		Song = new SongData();
		Song.name = tName;
		Song.danceType = pDanceType;
		Song.BeatsPerMinute = ReadBeatsPerMinute(tName);

		bgAudioScource.clip = Resources.Load("music/" + tName + "_bg", typeof(AudioClip)) as AudioClip;
		bgAudioScource.loop = false;
		GuitarAudioSource.clip = Resources.Load("music/" + tName + "_guitar", typeof(AudioClip)) as AudioClip;
		GuitarAudioSource.loop = false;
		SmoothAudioTime = 0;
		mLastAudioTime = 0;
		mGuitarIsPlaying = true;
	}

	private float ReadBeatsPerMinute(string pName)
	{
		XmlDocument tDocument = new XmlDocument();
		tDocument.LoadXml(Resources.Load("Dance/" + pName).ToString());
		string tBpm = tDocument.DocumentElement.GetAttribute("bpm");
		if (string.IsNullOrEmpty(tBpm))
		{
			return 120f;
		}
		return float.Parse(tBpm, System.Globalization.CultureInfo.InvariantCulture);
	}

	public void Play()
	{
		if (Song == null)
		{
			return;
		}
		mIsPlaying = true;
		bgAudioScource.time = SmoothAudioTime;
		bgAudioScource.Play();
		mLastAudioTime = bgAudioScource.time;
		if (mGuitarIsPlaying)
		{
			StartGuitarAudio();
		}
	}

	/// <summary>
	/// The guitar track comes back with the song when it was playing.
	/// </summary>
	public void Pause()
	{
		mIsPlaying = false;
		bgAudioScource.Pause();
		GuitarAudioSource.Pause();
	}

	public void Stop()
	{
		mIsPlaying = false;
		mGuitarIsPlaying = false;
		bgAudioScource.Stop();
		GuitarAudioSource.Stop();
	}

	public bool IsPlaying()
	{
		return mIsPlaying;
	}

	public float GetCurrentTime()
	{
		return SmoothAudioTime;
	}

	public float GetCurrentBeat()
	{
		return MyMath.SecondsToBeats(SmoothAudioTime, Song.BeatsPerMinute);
	}

	/// <summary>
	/// The guitar track joins the backing track at its current time.
	/// </summary>
	public void StartGuitarAudio()
	{
		mGuitarIsPlaying = true;
		GuitarAudioSource.time = bgAudioScource.time;
		GuitarAudioSource.Play();
	}

	public void PauseGuitarAudio()
	{
		mGuitarIsPlaying = false;
		GuitarAudioSource.Pause();
	}

	public bool IsGuitarIsPlay()
	{
		return mGuitarIsPlaying;
	}

	void Update()
	{
		if (!mIsPlaying)
		{
			return;
		}

		SmoothAudioTime += Time.deltaTime;
		float tAudioTime = bgAudioScource.time;
		if (bgAudioScource.isPlaying && tAudioTime != mLastAudioTime)
		{
			mLastAudioTime = tAudioTime;
			if (Mathf.Abs(tAudioTime - SmoothAudioTime) > MaxAudioDrift)
			{
				SmoothAudioTime = tAudioTime;
			}
		}

		if (SmoothAudioTime >= SongLength)
		{
			Stop();
			GetComponent<GuitarGamePlay>().OnSongFinished();
		}
	}

	private float SongLength
	{
		get
		{
			float tLength = 0;
			List<Node> tNodes = Song.Nodes;
			if (tNodes != null)
			{
				foreach (Node tNode in tNodes)
				{
					tLength = Mathf.Max(tLength, tNode.Time + tNode.Duration);
				}
			}
			return tLength + SongEndDelay;
		}
	}
}
