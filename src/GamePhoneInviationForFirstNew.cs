using UnityEngine;
using System.Collections;

/// <summary>
/// Hides all messages, then shows them one per second in order, then plays the parent's animation.
/// </summary>
public class GamePhoneInviationForFirstNew : MonoBehaviour {
    public GameObject[] newsList;         //精灵列表
    void Start()
    {
        foreach (var item in newsList)
        {
            item.SetActive(false);
        }
        StartCoroutine(ShowPhones());
    }

    void Update()
    {
    }

    private System.Collections.IEnumerator ShowPhones() {
        int tLength = 0;
        while (tLength < newsList.Length) {
            // The wait comes before each reveal, so the first message appears after one second.
            yield return new WaitForSeconds(1f);
            newsList[tLength].SetActive(true);
          
            tLength++;

            if (GameMainController.SharedController.MusicIsOn) {
                AudioClip pAudioClip = Resources.Load("2.2", typeof(AudioClip)) as AudioClip;
                NGUITools.PlaySound(pAudioClip);
            }
             
        }
        var pPlayAnimation = transform.parent.GetComponentInChildren<UIPlayAnimation>();
        if (pPlayAnimation != null) {
            pPlayAnimation.Play(true);
        }
    }
}
