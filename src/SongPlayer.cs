using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using TallenorCommon.DressOrganization;
using TallenorCommon.MakeupSalon;

public class SongPlayer : MonoBehaviour
{
	public float GetCurrentBeat() { return default(float); }
	public float GetCurrentTime() { return default(float); }
	public bool IsGuitarIsPlay() { return default(bool); }
	public bool IsPlaying() { return default(bool); }
	public void Pause() { }
	public void PauseGuitarAudio() { }
	public void Play() { }
	public void SetSong(DanceType pDanceType, RockType pRockType) { }
	public float SmoothAudioTime;
	public SongData Song;
	public void StartGuitarAudio() { }
	public void Stop() { }
	public AudioSource bgAudioScource;
}
