/*
 * Picks a random message sender whose player type differs from the current player and stores that
 * choice in GameData. It then shows the sender's head sprite and writes the receiver and sender
 * names into the labels named "ReceiverName" and "SenderName", when those labels exist.
 */
using UnityEngine;

public class GameUIMapPhonePingPang : MonoBehaviour {
    private GamePlayerTypes mGamePlayerTypes;
    public  string[] headName;
    public UISprite headUiSprite;
	// Use this for initialization
	void Start () {
        mGamePlayerTypes = GameData.SharedData.CurrentPlayerType;
        // Starting from the current type forces at least one roll.
        int index = (int)mGamePlayerTypes;
        
        while (index == (int)mGamePlayerTypes)
        {
            // The integer overload excludes the upper bound, so the roll is 1 to 6. For example,
            // with current type 3, a roll of 3 is retried, and a roll of 5 is kept and selects
            // headName[4].
            index = Random.Range(1, 7);
        }
        GameData.SharedData.CurrentMessageSendeType=(GamePlayerTypes)index;
        // Types run from 1 and the array from 0, so headName needs at least six entries.
        headUiSprite.spriteName = headName[index-1];

        if (GameObject.Find("ReceiverName") != null)
        {
            // Each label is written only when an object with that exact name is found in the
            // scene.
            GameObject.Find("ReceiverName").GetComponent<UILabel>().text = GameData.SharedData.CurrentPlayerDatas(GameData.SharedData.CurrentPlayerType).playerName + ":";
        }

        
        if (GameObject.Find("SenderName") != null)
        {
            GameObject.Find("SenderName").GetComponent<UILabel>().text = GameData.SharedData.CurrentPlayerDatas(GameData.SharedData.CurrentMessageSendeType).playerName + ":";
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
