/*
 * Shows an invitation popup built from a prefab under the main controller's screen root, waits for
 * a button to close it, then adds the invitation count to the game data and destroys its own
 * GameObject. PresentInvitation is a coroutine that waits for any other screen popup to clear,
 * claims the shared ScreenPopupIsShowing flag, hooks the click and press events of every sprite
 * button in the popup, and checks mPopupIsShowing once per frame. A click records the button id
 * and starts HideAnim. HideAnim's scale tween calls OnComplete when it finishes, which clears
 * mPopupIsShowing and lets the coroutine resume. ProcessBackEvent sends a back press through the
 * stored close button.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using TallenorCommon.GlobalCommon;

[RequireComponent(typeof(AudioSource))]
[AddComponentMenu("Game/Common/Invitation Present")]
public class GameInvitationPresent : MonoBehaviour
{
    public GameObject popupObjectPrefab;
    public AudioClip popupSound;
    bool mPopupIsShowing;
    public AudioClip tipSound;

    public enum FinishedState { None, Closed, EnterScene }
    FinishedState mFinishedState = FinishedState.None;

    /// <summary>
    /// Id of the button whose click closed the popup, passed to the caller's callback. When no
    /// popup is shown, the callback gets whatever value the field already holds.
    /// </summary>
    GameButtonId mClickGameButtonId;

    GameMainController mMainController;
    GameData mData;

    GameUISpriteIDButton mCloseButton;

    Vector3 mInitPos;
    Vector3 mEndPos;
    Vector3 mInitScale;
    Vector3 mEndScale;

    GameObject popupObj;

    /// <summary>
    /// Must run through StartCoroutine. If pPresentTimes is zero or negative, the popup step is
    /// skipped, but the count still goes to InvitationAddRemainingTimes and the callback runs at
    /// once.
    /// </summary>
    public IEnumerator PresentInvitation(int pPresentTimes, Vector3 pTipPos, Action<GameButtonId> pOnPresentPopupClosed, PopupMessageTypes pMessageType = PopupMessageTypes.Normal)
    {
        mMainController = GameMainController.SharedController;
        mData = GameData.SharedData;

        Transform screenRootTtrans = mMainController.ScreenRootTrans;

        mFinishedState = FinishedState.None;

        if (pPresentTimes > 0)
        {
            // Each pass yields one frame, so this popup queues behind any other screen popup until
            // that one releases the shared flag.
            while (mMainController.ScreenPopupIsShowing)
            {
                yield return new WaitForEndOfFrame();
            }

            // Claiming the flag makes other presenters wait in the loop above. The flag is
            // released only after this popup is destroyed.
            mMainController.ScreenPopupIsShowing = true;

            popupObj = TallenorGlobalDefs.AddChild(screenRootTtrans.gameObject, popupObjectPrefab);
            GameUiInvitationAutoController tGameUiInvitationAutoController = popupObj.GetComponentInChildren<GameUiInvitationAutoController>();
            tGameUiInvitationAutoController.PopupMessageType = pMessageType;

            // The mask collider stays enabled for as long as the popup is on screen and is turned
            // off once it closes.
            mMainController.MainScreenMask.ColliderEnabled = true;
            if (mMainController.MusicIsOn)
            {
                GetComponent<AudioSource>().PlayOneShot(popupSound);
            }

            // Both handlers are attached to every button. The one with the Invitation_Close id is
            // kept for ProcessBackEvent; if no button has that id, mCloseButton keeps its earlier
            // value.
            GameUISpriteIDButton[] buttons = popupObj.GetComponentsInChildren<GameUISpriteIDButton>();
            foreach (GameUISpriteIDButton button in buttons)
            {
                button.onWidgetClicked += this.OnSpriteButtonClicked;
                button.onWidgetPressed += this.OnSpriteButtonPressed;
                if (button.buttonId == GameButtonId.Invitation_Close)
                {
                    mCloseButton = button;
                }
            }
            mPopupIsShowing = true;

            // The loop ends only when OnComplete clears the flag, which happens after the hide
            // tween finishes.
            while (mPopupIsShowing)
            {
                yield return new WaitForEndOfFrame();
            }
            mMainController.MainScreenMask.ColliderEnabled = false;
            // The popup is destroyed and its reference cleared before the shared flag is released,
            // so the next popup never overlaps this one.
            Destroy(popupObj);
            popupObj = null;
            mMainController.ScreenPopupIsShowing = false;
        }

        //4. add invitation to data
        mData.InvitationAddRemainingTimes(pPresentTimes);

        if (pOnPresentPopupClosed != null)
        {
            pOnPresentPopupClosed(mClickGameButtonId);
        }

        // The component removes its own GameObject, so each instance presents a single invitation.
        Destroy(gameObject);
    }

    /// <summary>
    /// Senders that are not GameUISpriteIDButton are ignored. Every button except close also logs
    /// an activity count. The id is stored before the hide animation starts, so it is ready when
    /// the callback fires.
    /// </summary>
    void OnSpriteButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pButton)
    {
        GameUISpriteIDButton button = pButton as GameUISpriteIDButton;
        if (button == null)
        {
            return;
        }

        Debug.LogWarning("message button " + button.buttonId);
        if (button.buttonId != GameButtonId.Invitation_Close)
        {
            TallenorAdRewardController.SharedController.ActivitiesNumberCount("Phone", new Dictionary<string, string>(){{"" ,"Inner_Button_Clicked"}});
        }

        if (button != null)
        {
            mClickGameButtonId = button.buttonId;
        }

        //添加隐藏动画
        HideAnim();
    }

    void OnSpriteButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pButton, bool pIsDown)
    {
        pButton.Pressed = pIsDown;
    }

    /// <summary>
    /// Acts like a click on the close button. If mCloseButton is null, the cast inside the click
    /// handler yields null and the call returns without doing anything.
    /// </summary>
    public void ProcessBackEvent()
    {
        OnSpriteButtonClicked(mCloseButton);
    }


    /// <summary>
    /// Both tagged objects' world positions are turned into screen points and then into world
    /// points for the popup's camera. The popup starts at 0.01 scale at the "has news" position and
    /// grows to full size at the "no news" position over 0.5 s.
    /// </summary>
    void ShowAnim()
    {
        if (popupObj == null)
        {
            return;
        }

        var mapphonehashNews = GameObject.FindGameObjectWithTag("Map_Phone_HasNews");
        mInitPos = NGUITools.FindCameraForLayer(mapphonehashNews.layer).WorldToScreenPoint(mapphonehashNews.transform.position);
        mInitPos = NGUITools.FindCameraForLayer(popupObj.layer).ScreenToWorldPoint(mInitPos);
        var mapphonenoNews = GameObject.FindGameObjectWithTag("Map_Phone_NoNews");
        mEndPos = NGUITools.FindCameraForLayer(mapphonehashNews.layer).WorldToScreenPoint(mapphonenoNews.transform.position);
        mEndPos = NGUITools.FindCameraForLayer(popupObj.layer).ScreenToWorldPoint(mEndPos);
        mInitScale = Vector3.one * 0.01f;
        mEndScale = Vector3.one;

        popupObj.transform.localScale = mInitScale;
        popupObj.transform.position = mInitPos;

        Hashtable iTweenHash = new Hashtable();
        iTweenHash.Add("scale", mEndScale);
        iTweenHash.Add("time", 0.5f);
        iTweenHash.Add("easetype", iTween.EaseType.easeOutCubic);
        iTween.ScaleTo(popupObj, iTweenHash);

        Hashtable iTween2Hash = new Hashtable();
        iTween2Hash.Add("position", mEndPos);
        iTween2Hash.Add("time", 0.5f);
        iTween2Hash.Add("easetype", iTween.EaseType.easeOutCubic);
        iTween.MoveTo(popupObj, iTween2Hash);
    }

    void HideAnim()
    {
        if (popupObj == null)
        {
            return;
        }
        GameObject scaleGo = GameObject.Find("ScaleParent");
        if (scaleGo == null)
        {
            return;
        }
        // Shrinks the object named ScaleParent to 0.001 over 0.5 s. iTween then sends the
        // OnComplete message to this GameObject, so the method name must match that string.
        iTween.ScaleTo(scaleGo,
            iTween.Hash("scale", Vector3.one * 0.001f, "time", 0.5f, "easetype", iTween.EaseType.easeInCubic, "oncomplete", "OnComplete", "oncompletetarget", gameObject));

        //switch hasNew noNew

        var phone = popupObj.GetComponentInChildren<GamePhoneInviationForFirstNew>();

        if (phone == null)
        {
            return;
        }

        // The UIPlayAnimation next to the phone component is played with false, which plays it in
        // reverse.
        UIPlayAnimation playAnim = phone.transform.parent.GetComponentInChildren<UIPlayAnimation>();

        if (playAnim != null)
            playAnim.Play(false);
    }

    void OnComplete()
    {
        mPopupIsShowing = false;
    }
}
