using UnityEngine;
using System.Collections;

/// <summary>
/// Hides every object in newsList, then reveals them one by one at one-second intervals. Each
/// reveal plays an audio clip from Resources if music is on. After the last reveal, it plays the
/// first UIPlayAnimation found under this object's parent; with 3 items, that happens about 3
/// seconds after Start.
/// </summary>
public class GamePhoneInviationForFirstNew : MonoBehaviour {
    public GameObject[] newsList;         //精灵列表
    void Start()
    {
        foreach (var item in newsList)
        {
            // Everything starts hidden so that the coroutine alone controls when each item
            // appears.
            item.SetActive(false);
        }
        StartCoroutine(ShowPhones());
    }

    void Update()
    {
    }

    private System.Collections.IEnumerator ShowPhones() {
        int tIndex = 0;
        while (tIndex < newsList.Length) {
            // The wait comes before each reveal, so even the first item appears only after one
            // second.
            yield return new WaitForSeconds(1f);
            newsList[tIndex].SetActive(true);
          
            tIndex++;

            if (GameMainController.SharedController.MusicIsOn) {
                // The clip is loaded again on each iteration, and the load only happens while
                // music is on.
                AudioClip tAudioClip = Resources.Load("2.2", typeof(AudioClip)) as AudioClip;
                NGUITools.PlaySound(tAudioClip);
            }
             
        }
        // Searches the parent's children, not this object's own children, and does nothing if no
        // such component exists.
        var tPlayAnimation = transform.parent.GetComponentInChildren<UIPlayAnimation>();
        if (tPlayAnimation != null) {
            tPlayAnimation.Play(true);
        }
    }
}
