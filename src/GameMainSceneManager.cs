/*
 * Runs the game's cover scene. InitUI loads the device-matched background, hooks click and press
 * handlers onto the music switch and the sprite-ID buttons, hides or nudges some buttons, hides
 * the character and places the logos by language. PlayStart makes the scene playable, starts the
 * cover music, shows the app shelf and reveals the start button; PlayEnd reverses that and may
 * play a start sound. Clicks reach ProcessButtonClick, which switches to the map, opens web
 * content, or runs an action behind the parental gate. mPlayStatus is the shared state: only Play
 * lets touch and the back key through.
 */
using TallenorCommon.DressOrganization;
using TallenorCommon.GlobalCommon;
using TallenorCommon.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class: GameMainSceneManager
/// 
/// Description: 游戏主入口场景管理
/// </summary>
[AddComponentMenu("Game/Global/Scene Manager - Main")]
public class GameMainSceneManager : GameSceneManagerBase
{
    /// <summary>
    /// Passed to LoadResourceMatchDevice in InitUI; if that returns null, the background keeps
    /// whatever texture it already has.
    /// </summary>
    public string backgroundResourceName = "cover_page_bg";

    /// <summary>
    /// Play status
    /// </summary>
    private enum PlayStatus
    {
        None = 0,
        Play,
        /// <summary>
        /// Set only while the parental-gate coroutine runs; AllowUITouch returns false then, so
        /// taps are ignored until the coroutine finishes.
        /// </summary>
        VerifyParentalGate,
    }
    /// <summary>
    /// Starts at None, so touch and the back key are refused until PlayStart sets Play.
    /// </summary>
    private PlayStatus mPlayStatus = PlayStatus.None;

    #region Private members

    /// <summary>
    /// Played once in PlayEnd, and only when music is on and this object has an AudioSource.
    /// </summary>
    public AudioClip startAudio;

    /// <summary>
    /// Assigned in InitUI and used without a null check in CleanUI and SwitchSceneSound, so InitUI
    /// must run before either of them.
    /// </summary>
    private GameUISwitchSpriteIDButton mMusicButton;
    /// <summary>
    /// Stays null when the start button has no transition player; PlayStart then skips the reveal.
    /// </summary>
    private TallenorUITransitionPlayer mStartButtonTransPlayer;

    #endregion Private members

    #region GameSceneManagerBase implementations

    protected override void InitSceneElementTypes()
    {
        base.InitSceneElementTypes();

        // Adds the UI flag to whatever element types the base call registered.
        mOwnedSceneElementTypes |= TallenorSceneManagerBase.SceneElementType.UI;
    }

    protected override void InitUI()
    {
        base.InitUI();

        Transform backGround = GameObject.Find("BackGround").transform;
        if (backGround != null)
        {
            // When a texture loads, the UV rect is reset to the whole image and the widget size is
            // fixed at 1366 by 768.
            Texture texture = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<Texture>(backgroundResourceName);
            if (texture != null)
            {
                backGround.GetComponent<UITexture>().mainTexture = texture;
                backGround.GetComponent<UITexture>().uvRect = new Rect(0, 0, 1, 1);
                backGround.GetComponent<UITexture>().SetDimensions(1366, 768);
            }
        }

        //buttons
        mMusicButton = mUiRootTrans.GetComponentInChildren<GameUISwitchSpriteIDButton>();
        // These subscriptions are removed in CleanUI; the two places must stay in step.
        mMusicButton.onWidgetClicked += OnSwitchSpriteButtonClicked;
        mMusicButton.onWidgetPressed += OnSwitchSpriteButtonPressed;

        if (GamePluginManager.ShareManager.IsParentalGateEnabled)
        {
            //让父母控制按钮往里靠
            //默认第一和第三个按钮不会出现在屏幕边缘，只对Music按钮处理
            Vector3 pos = mMusicButton.transform.localPosition;
            // Shrinks the distance from the centre by 5% and keeps the side: x = 400 becomes 380,
            // and x = -400 becomes -380.
            float realX = Mathf.Abs(pos.x) * 19f / 20f;
            if (pos.x > 0)
            {
                pos.x = realX;
            }
            else
            {
                pos.x = -realX;
            }

            mMusicButton.transform.localPosition = pos;
        }


        GameUISpriteIDButton[] sButtons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
        foreach (GameUISpriteIDButton button in sButtons)
        {

            switch (button.buttonId)
            {
                case GameButtonId.Main_MoreGame:
                case GameButtonId.Main_Facebook:
                    // continue skips the handler registration below, so hidden buttons get no
                    // click or press subscriptions.
                    button.gameObject.SetActive(false);
                    continue;
                case GameButtonId.Main_Contest:
                case GameButtonId.Common_Music:
                    // Same 5% inward shift as above, applied to these two IDs whether or not the
                    // parental gate is enabled.
                    Vector3 pos = button.transform.localPosition;
                    float realX = Mathf.Abs(pos.x) * 19f / 20f;
                    if (pos.x > 0)
                    {
                        pos.x = realX;
                    }
                    else
                    {
                        pos.x = -realX;
                    }

                    button.transform.localPosition = pos;
                    break;
            }

            if (button.buttonId == GameButtonId.Main_Start)
            {
                // The start button's object is hidden here so that PlayStart can bring it back
                // with its appear transition.
                mStartButtonTransPlayer = button.GetComponent<TallenorUITransitionPlayer>();
                if (mStartButtonTransPlayer != null)
                {
                    mStartButtonTransPlayer.gameObject.SetActive(false);
                }
            }

            button.onWidgetClicked += OnSpriteButtonClicked;
            button.onWidgetPressed += OnSpriteButtonPressed;
        }

        //stop character
        TallenorDressController.SharedController.StopCharacterIdleAnimation();
        // The character root is hidden for the cover scene.
        GameMainController.SharedController.SceneCharacterRootTrans.gameObject.SetActive(false);

        // Both Chinese variants share one set of logo positions; every other language uses the
        // second set.
        if (GamePluginManager.ShareManager.Language == GameLanguage.ChineseSimplified ||
                GamePluginManager.ShareManager.Language == GameLanguage.ChineseTraditional)
        {
            GameObject.Find("logo_right").transform.localPosition = new Vector3(
                174.6f, 251f, 0f);
            GameObject.Find("logo_left").transform.localPosition = new Vector3(
                -143f, 262.8f, 0f);
        }
        else
        {
            GameObject.Find("logo_right").transform.localPosition = new Vector3(
                191.3f, 260.4f, 0f);
            GameObject.Find("logo_left").transform.localPosition = new Vector3(
                -183f, 256.9f, 0f);
        }

        // After being moved, each logo is resized to its texture's native pixel size.
        GameObject.Find("logo_right").GetComponent<UITexture>().MakePixelPerfect();
        GameObject.Find("logo_left").GetComponent<UITexture>().MakePixelPerfect();



    }

    protected override void CleanUI()
    {
        if (mUiRootTrans != null)
        {
            // Unsubscribing happens only while the UI root still exists, and it is done before
            // base.CleanUI runs.
            mMusicButton.onWidgetClicked -= OnSwitchSpriteButtonClicked;
            mMusicButton.onWidgetPressed -= OnSwitchSpriteButtonPressed;

            GameUISpriteIDButton[] sButtons = mUiRootTrans.GetComponentsInChildren<GameUISpriteIDButton>();
            foreach (GameUISpriteIDButton button in sButtons)
            {
                button.onWidgetClicked -= OnSpriteButtonClicked;
                button.onWidgetPressed -= OnSpriteButtonPressed;
            }
        }

        base.CleanUI();
    }

    public override void SwitchSceneSound(bool pEnabled)
    {
        base.SwitchSceneSound(pEnabled);

        // The switch shows the sound state, and its own click sound is enabled only while scene
        // sound is off.
        mMusicButton.IsOn = pEnabled;
        //for parents avoid
        mMusicButton.GetComponent<UIPlaySound>().enabled = !pEnabled;
    }

    protected override void PlayStart()
    {
        base.PlayStart();

        // From here on, AllowUITouch and ProcessBackEvent accept input.
        mPlayStatus = PlayStatus.Play;

        GameMainController.SharedController.PlayBgMusic(GameData.SharedData.BgMusicResourceName(GameBgMusicType.CoverAndMap));

        //show more apps
        GamePluginManager.ShareManager.ShowMoreApps(true);
        mGameMainController.ShowOrHideAppShelf(true);

        //show and play start button tran
        if (mStartButtonTransPlayer != null)
        {
            mStartButtonTransPlayer.gameObject.SetActive(true);
            // SetActive must come first because InitUI hid the object; Appear then plays its
            // transition.
            mStartButtonTransPlayer.Appear();
        }
    }

    protected override void PlayEnd()
    {
        // Status is reset first, so touch is refused while the scene leaves.
        mPlayStatus = PlayStatus.None;
        //hide more apps button
        mGameMainController.ShowOrHideAppShelf(false);

        if (this.mMainController.MusicIsOn && this.startAudio != null && this.GetComponent<AudioSource>() != null)
        {
            this.GetComponent<AudioSource>().PlayOneShot(this.startAudio);
        }

        base.PlayEnd();
    }

    public override bool ProcessBackEvent()
    {
        // The base class gets first chance at the back press; this class only acts if the base did
        // not handle it.
        if (base.ProcessBackEvent())
            return true;

        // A back press during None or during the parental gate returns false and stays unhandled.
        if (mPlayStatus != PlayStatus.Play)
            return false;

        //在主界面按下返回退出
        Application.Quit();
        return true;
    }

    protected override bool ProcessButtonClick(IGameUIButtonIdentifier pButton)
    {
        // Starts as true; only the default case clears it, which hands unknown IDs to the base
        // class.
        bool isClickHandled = true;

        switch (pButton.ButtonId)
        {
            case GameButtonId.Main_Start:
                // Order matters: request the map scene, log the analytics event, then PlayEnd,
                // which blocks touch and plays the start sound.
                GameMainController.SharedController.WillSwitchNextScene(GameSceneId.Map);
                TallenorAdRewardController.SharedController.ActivitiesNumberCount("Cover_Page",
                    new Dictionary<string, string>(){
                        {"Clicks","Play"}
                    });
                PlayEnd();
                break;
            case GameButtonId.Main_Contest:
                GamePluginManager.ShareManager.WebViewShowContest();
                break;
            case GameButtonId.Main_ForParents:
                // The method is passed as a delegate and runs only if the gate passes; the
                // analytics event below is logged at once, whatever the gate outcome.
                StartCoroutine(VerifyParentalGateAndProcessAction(GamePluginManager.ShareManager.ShowForParents));
                TallenorAdRewardController.SharedController.ActivitiesNumberCount("Cover_Page",
                    new Dictionary<string, string>(){
                        {"Clicks","For_Parents"}
                    });
                break;
            case GameButtonId.Main_TermsOfUse:
                StartCoroutine(VerifyParentalGateAndProcessAction(GamePluginManager.ShareManager.ShowTermsOfUse));
                break;
            case GameButtonId.Main_Facebook:
                // Marked handled with no action, so the base class never sees this ID.
                break;
            default:
                isClickHandled = false;
                break;
        }

        if (!isClickHandled)
        {
            isClickHandled = base.ProcessButtonClick(pButton);
        }

        return isClickHandled;
    }

    private IEnumerator VerifyParentalGateAndProcessAction(System.Action pAction)
    {
        // A null action exits before the status changes, so touch stays allowed.
        if (pAction == null)
            yield break;

        mPlayStatus = PlayStatus.VerifyParentalGate;

        // With the gate disabled, the action counts as verified and runs without waiting.
        bool isVerifyed = !GamePluginManager.ShareManager.IsParentalGateEnabled;
        if (!isVerifyed)
        {
            // Waits for the gate coroutine, whose callback writes the result into the local flag.
            yield return StartCoroutine(GamePluginManager.ShareManager.ShowParentalGate((bool pIsverified) =>
                {
                    isVerifyed = pIsverified;
                }));
        }

        if (isVerifyed)
        {
            pAction();
        }

        // Returns to Play whether the gate passed or failed, which re-enables touch.
        mPlayStatus = PlayStatus.Play;
    }

    protected override bool AllowUITouch
    {
        get
        {
            // Only Play allows touch; in that state the base class decides.
            if (mPlayStatus != PlayStatus.Play)
                return false;

            return base.AllowUITouch;
        }
    }

    #endregion GameSceneManagerBase implementations
}
