/*
 * Converts seconds and beats at a tempo; at 120 bpm, one beat is 0.5 s.
 */
using UnityEngine;

public class MyMath : MonoBehaviour {

    public static float SecondsToBeats(float seconds, float bpm)
    {
        return seconds * bpm / 60f;
    }

    public static float BeatsToSeconds(float beats, float bpm)
    {
        return beats * 60f / bpm;
    }

}
