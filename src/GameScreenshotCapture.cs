/*
 * Captures the main scene camera into a watermarked texture and writes it as a PNG. Start chooses
 * one of two coroutines by AutoShotCapture. The automatic one only saves the scene file and
 * destroys the object. The manual one plays a sound and flash, shows a preview popup with share
 * buttons, and polls flags set by the button, mask and popup-disappear handlers until the popup
 * closes. An album save may first request Android storage permissions; the result handler sets a
 * flag that LateUpdate turns into the save, and the manual coroutine waits for that to drain
 * before raising onScreenshotProcessFinished and destroying its GameObject.
 */
using System.Collections;
using System.IO;
using TallenorCommon.GlobalCommon;
using UnityEngine;

/// <summary>
/// The Animation supplies the "ScreenshotCapture_Flash" clip and the AudioSource plays the capture
/// sound; both are fetched with GetComponent in CaptureScreenshot.
/// </summary>
[RequireComponent(typeof(Animation), typeof(AudioSource))]
[AddComponentMenu("Game/Common/Screenshot Capture")]
public class GameScreenshotCapture : MonoBehaviour
{
    /// <summary>
    /// Raised once at the end of the manual capture flow, just before the GameObject is destroyed;
    /// the automatic flow does not raise it.
    /// </summary>
    public delegate void OnScreenshotProcessFinished();

    public OnScreenshotProcessFinished onScreenshotProcessFinished;

    public AudioClip captureSound;

    public Texture2D flashTexture;

    public Color flashColor = Color.white;

    /// <summary>
    /// True while the flash clip plays; during that time OnGUI draws flashTexture over the whole
    /// screen, tinted with flashColor.
    /// </summary>
    private bool mFlashIsShowing;

    public GameObject previewPopupObjectPrefab;

    private TallenorUITransitionPlayer mPreviewPopup;

    /// <summary>
    /// Polled by CaptureScreenshot to keep the popup alive. It is cleared in
    /// OnPreviewPopupDisappeared, or by OnGUI once isAppear is set. The button and mask handlers
    /// ignore input while it is false.
    /// </summary>
    public bool mPreviewPopupIsShowing;

    /// <summary>
    /// True while ShareContentByButton runs. During that time clicks, presses and outside clicks
    /// are ignored, and ProcessBackEvent cancels the share instead of closing the popup.
    /// </summary>
    private bool mContentIsShareing;

    /// <summary>
    /// Localization key whose localized value names the watermark resource loaded during capture.
    /// </summary>
    public string watermarkTextureName = "texture_photo_watermark_logo";

    /// <summary>
    /// While true, CaptureScreenshot keeps the captured texture in memory and waits before encoding
    /// and writing it.
    /// </summary>
    public bool delayShotCapture;

    public bool AutoShotCapture;

    private GameMainController mMainController;

    private GamePluginManager mPluginManager;

    /// <summary>
    /// Set only by SavePhotoTip; once true, every OnGUI pass forces mPreviewPopupIsShowing to
    /// false.
    /// </summary>
    private bool isAppear;

    /// <summary>
    /// When true at the moment the popup finishes disappearing, the screenshot is also saved to the
    /// photo album.
    /// </summary>
    private bool mNeedSaveToAlbum;

    /// <summary>
    /// Set by the permission result handler and consumed by LateUpdate, which starts the album save
    /// from the frame loop.
    /// </summary>
    private bool _savePhotoOnNextUpdate;

    /// <summary>
    /// True from the storage permission request until its result arrives; CaptureScreenshot will
    /// not finish while it is set.
    /// </summary>
    private bool mPermissionRequestIsPending;

    public bool IsSaveToAlbum
    {
        get
        {
            return mNeedSaveToAlbum;
        }
        set
        {
            mNeedSaveToAlbum = value;
        }
    }

    private void Start()
    {
        mPluginManager = GamePluginManager.ShareManager;
        mMainController = GameMainController.SharedController;
        // Reset on every start, so an album save happens only if IsSaveToAlbum is set after this
        // point.
        mNeedSaveToAlbum = false;
        if (!AutoShotCapture)
        {
            StartCoroutine(CaptureScreenshot());
        }
        else
        {
            StartCoroutine(AutoCaptureScreenshot());
        }
    }

    private void OnGUI()
    {
        if (mFlashIsShowing)
        {
            GUI.color = flashColor;
            GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), flashTexture);
        }
        // Clearing the popup flag on each GUI pass ends the wait loop in CaptureScreenshot.
        if (isAppear)
        {
            mPreviewPopupIsShowing = false;
        }
    }

    private IEnumerator CaptureScreenshot()
    {
        // Keeps the manual popup flow from ever running in automatic mode.
        if (AutoShotCapture)
        {
            yield break;
        }
        yield return new WaitForEndOfFrame();
        // The ratio scales the capture size: a 1920x1080 screen with ratio 0.5 gives a 960x540
        // texture, and the int casts drop any fraction.
        float ratio = mPluginManager.ScreenshotScaleRatio;
        Texture2D screenshot = CaptureScreen(mMainController.SceneMainCamera, (int)(Screen.width * ratio), (int)(Screen.height * ratio));
        while (delayShotCapture)
        {
            yield return new WaitForEndOfFrame();
        }
        // Encoding and writing happen only after delayShotCapture clears, so the file appears only
        // once the delay is released.
        byte[] bytes = screenshot.EncodeToPNG();
        File.WriteAllBytes(mMainController.ScreenshotPath, bytes);
        Debug.Log("GameScreenshotCapture->CaptureScreenshot: save screenshot to " + mMainController.ScreenshotPath);
        if (mMainController.MusicIsOn)
        {
            GetComponent<AudioSource>().PlayOneShot(captureSound);
        }
        mFlashIsShowing = true;
        // The named clip must exist on the Animation component; its length decides how long the
        // flash overlay stays up.
        AnimationClip clip = GetComponent<Animation>().GetClip("ScreenshotCapture_Flash");
        GetComponent<Animation>().Play(clip.name);
        yield return new WaitForSeconds(clip.length);
        mFlashIsShowing = false;
        // Waits for any other screen popup to close, then claims the shared flag so that only one
        // popup shows at a time. The flag is released after the preview is destroyed.
        while (mMainController.ScreenPopupIsShowing)
        {
            yield return new WaitForEndOfFrame();
        }
        mMainController.ScreenPopupIsShowing = true;
        GameObject previewPopupObj = TallenorGlobalDefs.AddChild(mMainController.ScreenRootTrans.gameObject, previewPopupObjectPrefab);
        mPreviewPopup = previewPopupObj.GetComponent<TallenorUITransitionPlayer>();
        mPreviewPopup.onUIAppeared += OnPreviewPopupAppeared;
        mPreviewPopup.onUIDisappeared += OnPreviewPopupDisappeared;
        GameUIPopupPhotoContent previewPhotoContent = mPreviewPopup.GetComponentInChildren<GameUIPopupPhotoContent>();
        previewPhotoContent.TextureContent = screenshot;
        // Clicking the dimmed mask outside the popup closes it through OnPopupOutsideClicked.
        mMainController.MainScreenMask.onMaskClicked += OnPopupOutsideClicked;
        UIGrid grid = previewPopupObj.GetComponentInChildren<UIGrid>();
        bool socialAvailable = mPluginManager.IsSocialAvailable;
        bool gfwCustomized = mPluginManager.IsGFWCustomized;
        bool soundOn = mMainController.MusicIsOn;
        int buttonCount = 0;
        GameUISpriteIDButton[] buttons = mPreviewPopup.GetComponentsInChildren<GameUISpriteIDButton>();
        // The Facebook button shows only when social sharing is available and IsGFWCustomized is
        // false; the Sina Weibo button needs both. Hidden buttons hit continue, so they are
        // neither counted nor wired to handlers.
        foreach (GameUISpriteIDButton button in buttons)
        {
            switch (button.buttonId)
            {
                case GameButtonId.Share_Facebook:
                    if (!socialAvailable || gfwCustomized)
                    {
                        button.gameObject.SetActive(false);
                        continue;
                    }
                    break;
                case GameButtonId.Share_SinaWeibo:
                    if (!socialAvailable || !gfwCustomized)
                    {
                        button.gameObject.SetActive(false);
                        continue;
                    }
                    break;
            }
            buttonCount++;
            button.onWidgetClicked += OnPreviewPopupButtonClicked;
            button.onWidgetPressed += OnPreviewPopupButtonPressed;
            UIPlaySound buttonSound = button.GetComponent<UIPlaySound>();
            if (buttonSound != null)
            {
                buttonSound.enabled = soundOn;
            }
        }
        // Centers the visible buttons: three buttons with cellWidth 100 give x = -(3-1)*100/2 =
        // -100.
        if (grid != null)
        {
            Vector3 gridPos = grid.transform.localPosition;
            gridPos.x = -(buttonCount - 1) * grid.cellWidth / 2f;
            grid.transform.localPosition = gridPos;
        }
        // Enables the mask collider so outside clicks register, and fades the screen to 75% black
        // over 0.3 seconds.
        mMainController.MainScreenMask.ColliderEnabled = true;
        mMainController.ScreenFadeMask(new Color(0f, 0f, 0f, 0.75f), 0.3f);
        mPreviewPopupIsShowing = true;
        mPreviewPopup.Appear();
        while (mPreviewPopupIsShowing)
        {
            yield return new WaitForEndOfFrame();
        }
        // Every handler is detached before the popup is destroyed, so the mask and buttons stop
        // calling into this component.
        mMainController.MainScreenMask.onMaskClicked -= OnPopupOutsideClicked;
        mPreviewPopup.onUIAppeared -= OnPreviewPopupAppeared;
        mPreviewPopup.onUIDisappeared -= OnPreviewPopupDisappeared;
        foreach (GameUISpriteIDButton button in buttons)
        {
            button.onWidgetClicked -= OnPreviewPopupButtonClicked;
            button.onWidgetPressed -= OnPreviewPopupButtonPressed;
        }
        Object.Destroy(previewPopupObj);
        mMainController.ScreenPopupIsShowing = false;
        // Only the in-memory texture is freed; the PNG written earlier stays on disk for sharing.
        Object.Destroy(screenshot);
        // A storage permission request still open holds the process here until its answer, so a
        // grant can still start the album save from LateUpdate before this object goes.
        while (mPermissionRequestIsPending || _savePhotoOnNextUpdate)
        {
            yield return new WaitForEndOfFrame();
        }
        if (onScreenshotProcessFinished != null)
        {
            onScreenshotProcessFinished();
        }
        Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Saves to the scene screenshot path and records that path once in lastScreenshotPath. It
    /// resets the path's heart count to 0, then destroys the object without a popup or callback.
    /// </summary>
    public IEnumerator AutoCaptureScreenshot()
    {
        yield return new WaitForEndOfFrame();
        float ratio = mPluginManager.ScreenshotScaleRatio;
        Texture2D screenshot = CaptureScreen(mMainController.SceneMainCamera, (int)(Screen.width * ratio), (int)(Screen.height * ratio));
        byte[] bytes = screenshot.EncodeToPNG();
        string tNewScreenshotScenePath = mMainController.ScreenshotScenePath;
        // The Contains check keeps the list free of duplicates when the same scene path is
        // captured again.
        if (!mMainController.lastScreenshotPath.Contains(tNewScreenshotScenePath))
        {
            mMainController.lastScreenshotPath.Add(tNewScreenshotScenePath);
        }
        GameData.SharedData.SetBandPhotoHeart(tNewScreenshotScenePath, 0);
        File.WriteAllBytes(tNewScreenshotScenePath, bytes);
        yield return new WaitForEndOfFrame();
        Object.Destroy(screenshot);
        Object.Destroy(base.gameObject);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Has Unity write a screenshot into the temporary cache, loads that file back through WWW,
    /// then stamps the watermark the same way CaptureScreen does.
    /// </summary>
    private IEnumerator CaptureScreenWP8(Camera pCamera, int pWidth, int pHeight)
    {
        Application.CaptureScreenshot(Application.temporaryCachePath + "/tempScreenshot.png");
        Texture2D screenshotTexture = new Texture2D(pWidth, pHeight, TextureFormat.RGB24, false);
        WWW loadResource = new WWW("file://" + Application.temporaryCachePath + "/tempScreenshot.png");
        yield return loadResource;
        // If loading fails, the blank texture of the requested size is kept and watermarked.
        if (string.IsNullOrEmpty(loadResource.error))
        {
            screenshotTexture = loadResource.texture;
        }
        Texture2D watermarkTexture = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<Texture2D>(Localization.Get(watermarkTextureName));
        if (watermarkTexture != null && watermarkTexture.width * 2 <= screenshotTexture.width && watermarkTexture.height * 2 <= screenshotTexture.height)
        {
            int watermarkWidth = watermarkTexture.width;
            int watermarkHeight = watermarkTexture.height;
            int watermarkX = screenshotTexture.width - watermarkWidth - screenshotTexture.width / 64;
            int watermarkY = screenshotTexture.height / 64;
            Color[] watermarkPixels = watermarkTexture.GetPixels(0, 0, watermarkWidth, watermarkHeight);
            Color[] updatePixels = screenshotTexture.GetPixels(watermarkX, watermarkY, watermarkWidth, watermarkHeight);
            for (int i = 0; i < updatePixels.Length; i++)
            {
                float alpah = watermarkPixels[i].a;
                float bottomAlpah = 1f - alpah;
                updatePixels[i].r = watermarkPixels[i].r * alpah + updatePixels[i].r * bottomAlpah;
                updatePixels[i].g = watermarkPixels[i].g * alpah + updatePixels[i].g * bottomAlpah;
                updatePixels[i].b = watermarkPixels[i].b * alpah + updatePixels[i].b * bottomAlpah;
                updatePixels[i].a = alpah + updatePixels[i].a * bottomAlpah;
            }
            screenshotTexture.SetPixels(watermarkX, watermarkY, watermarkWidth, watermarkHeight, updatePixels);
        }
        Resources.UnloadAsset(watermarkTexture);
        screenshotTexture.Apply();
    }

    /// <summary>
    /// Renders the camera once into a temporary RenderTexture of the requested size and copies it
    /// into an RGB24 texture. It then restores the camera and active render target, frees the
    /// RenderTexture and stamps the watermark.
    /// </summary>
    private Texture2D CaptureScreen(Camera pCamera, int pWidth, int pHeight)
    {
        Texture2D screenshotTexture = new Texture2D(pWidth, pHeight, TextureFormat.RGB24, false);
        RenderTexture renderTexture = new RenderTexture(pWidth, pHeight, 24);
        pCamera.targetTexture = renderTexture;
        pCamera.Render();
        // ReadPixels reads from RenderTexture.active, so the active target must be set before the
        // read.
        RenderTexture.active = renderTexture;
        screenshotTexture.ReadPixels(new Rect(0f, 0f, pWidth, pHeight), 0, 0);
        // With targetTexture back at null, the camera renders to the screen again.
        pCamera.targetTexture = null;
        RenderTexture.active = null;
        renderTexture.Release();
        Object.Destroy(renderTexture);
        Texture2D watermarkTexture = TallenorPlatformSpecialSettings.LoadResourceMatchDevice<Texture2D>(Localization.Get(watermarkTextureName));
        // The watermark is stamped only if it fits within half the screenshot in both dimensions;
        // a 200x100 mark passes on a 1920x1080 capture.
        if (watermarkTexture != null && watermarkTexture.width * 2 <= screenshotTexture.width && watermarkTexture.height * 2 <= screenshotTexture.height)
        {
            int watermarkWidth = watermarkTexture.width;
            int watermarkHeight = watermarkTexture.height;
            // Places the mark at the bottom right with a margin of 1/64 of each dimension: x =
            // 1920-200-30 = 1690 and y = 1080/64 = 16, using integer division.
            int watermarkX = screenshotTexture.width - watermarkWidth - screenshotTexture.width / 64;
            int watermarkY = screenshotTexture.height / 64;
            // Both arrays cover the same width and height in the same order, so index i refers to
            // the same pixel in each.
            Color[] watermarkPixels = watermarkTexture.GetPixels(0, 0, watermarkWidth, watermarkHeight);
            Color[] updatePixels = screenshotTexture.GetPixels(watermarkX, watermarkY, watermarkWidth, watermarkHeight);
            for (int i = 0; i < updatePixels.Length; i++)
            {
                // Blends the watermark over the image by its alpha: alpha 0.25 with watermark red
                // 1 over image red 0 gives 0.25.
                float alpah = watermarkPixels[i].a;
                float bottomAlpah = 1f - alpah;
                updatePixels[i].r = watermarkPixels[i].r * alpah + updatePixels[i].r * bottomAlpah;
                updatePixels[i].g = watermarkPixels[i].g * alpah + updatePixels[i].g * bottomAlpah;
                updatePixels[i].b = watermarkPixels[i].b * alpah + updatePixels[i].b * bottomAlpah;
                updatePixels[i].a = alpah + updatePixels[i].a * bottomAlpah;
            }
            screenshotTexture.SetPixels(watermarkX, watermarkY, watermarkWidth, watermarkHeight, updatePixels);
        }
        Resources.UnloadAsset(watermarkTexture);
        // Apply uploads the SetPixels changes to the GPU, so it must come after the watermark is
        // written.
        screenshotTexture.Apply();
        return screenshotTexture;
    }

    /// <summary>
    /// Subscribed and unsubscribed together with the disappear handler; it does nothing.
    /// </summary>
    private void OnPreviewPopupAppeared(TallenorUITransitionPlayer pPanel)
    {
    }

    /// <summary>
    /// Runs once the popup has finished hiding. Because SavePhoto runs before the popup flag
    /// clears, any permission request already marks itself pending, and CaptureScreenshot then
    /// waits for it.
    /// </summary>
    private void OnPreviewPopupDisappeared(TallenorUITransitionPlayer pPanel)
    {
        if (IsSaveToAlbum)
        {
            mPluginManager.IsSavingToAlbum = true;
            Debug.Log("Alex->GameScreenshotCapture->OnPreviewPopupDisappeared->0");
            SavePhoto(mMainController.ScreenshotPath);
            Debug.Log("Alex->GameScreenshotCapture->OnPreviewPopupDisappeared->1");
        }
        mPreviewPopupIsShowing = false;
    }

    /// <summary>
    /// The close button behaves like an outside click; every other button starts a share.
    /// </summary>
    private void OnPreviewPopupButtonClicked(TallenorUIWidget<TallenorUISpriteButtonData> pItem)
    {
        if (!mPreviewPopupIsShowing)
        {
            return;
        }
        if (mContentIsShareing)
        {
            return;
        }
        GameUISpriteIDButton button = (GameUISpriteIDButton)pItem;
        if (button.buttonId == GameButtonId.Share_Closed)
        {
            OnPopupOutsideClicked();
        }
        else
        {
            StartCoroutine(ShareContentByButton(button.buttonId));
        }
    }

    private void OnPreviewPopupButtonPressed(TallenorUIWidget<TallenorUISpriteButtonData> pItem, bool pIsDown)
    {
        if (!mPreviewPopupIsShowing)
        {
            return;
        }
        if (mContentIsShareing)
        {
            return;
        }
        pItem.Pressed = pIsDown;
    }

    /// <summary>
    /// Starts the hide transition, disables the mask collider and fades the mask to clear; the
    /// popup flag clears later, when the disappear event fires.
    /// </summary>
    private void OnPopupOutsideClicked()
    {
        if (!mPreviewPopupIsShowing)
        {
            return;
        }
        if (mContentIsShareing)
        {
            return;
        }
        mPreviewPopup.Disappear();
        mMainController.MainScreenMask.ColliderEnabled = false;
        mMainController.ScreenFadeMask(Color.clear, 0.3f);
    }

    /// <summary>
    /// The album and generic share branches do not yield, so the sharing flag clears in the same
    /// frame; the gated branches hold it until their share coroutine ends.
    /// </summary>
    private IEnumerator ShareContentByButton(GameButtonId pButtonId)
    {
        mContentIsShareing = true;
        switch (pButtonId)
        {
            case GameButtonId.Share_PhotoAlbum:
                SavePhoto(mMainController.ScreenshotPath);
                break;
            case GameButtonId.Share_Mail:
            case GameButtonId.Share_Contest:
            case GameButtonId.Share_Facebook:
            case GameButtonId.Share_SinaWeibo:
                yield return StartCoroutine(VerifyParentalGateAndShareContentByButton(pButtonId));
                break;
            case GameButtonId.Share_Btn:
                TTUSingleton<ShareManager>.Instance.ShareScreenShot(mMainController.ScreenshotPath, "subject", "text", "choose share method");
                break;
        }
        mContentIsShareing = false;
    }

    private IEnumerator VerifyParentalGateAndShareContentByButton(GameButtonId pButtonId)
    {
        // With the parental gate off the share counts as verified; otherwise the gate's callback
        // sets the result, and a failed check returns without sharing.
        bool isVerifyed = !GamePluginManager.ShareManager.IsParentalGateEnabled;
        if (!isVerifyed)
        {
            yield return StartCoroutine(GamePluginManager.ShareManager.ShowParentalGate(delegate(bool pIsverified)
            {
                isVerifyed = pIsverified;
            }));
        }
        if (!isVerifyed)
        {
            yield break;
        }
        string shareContent = null;
        switch (pButtonId)
        {
            case GameButtonId.Share_Mail:
                shareContent = Localization.Get("txt_share_mail_content");
                // The mail body is the localized text, a space, AppHyperlink and "<br>", or empty
                // if the text is empty. The contest branch also passes a localized recipient
                // address, and Facebook and Weibo append AppLink.
                yield return StartCoroutine(mPluginManager.ShareContentByMail(mMainController.ScreenshotPath, Localization.Get("txt_share_mail_title"), string.IsNullOrEmpty(shareContent) ? string.Empty : shareContent + " " + mPluginManager.AppHyperlink + "<br>", true, null));
                break;
            case GameButtonId.Share_Contest:
                shareContent = Localization.Get("txt_share_contest_content");
                yield return StartCoroutine(mPluginManager.ShareContentByMail(mMainController.ScreenshotPath, Localization.Get("txt_share_contest_title"), string.IsNullOrEmpty(shareContent) ? string.Empty : shareContent, true, Localization.Get("txt_share_contest_toaddress")));
                break;
            case GameButtonId.Share_Facebook:
                shareContent = Localization.Get("txt_share_facebook_content");
                yield return StartCoroutine(mPluginManager.ShareContentByFacebook(mMainController.ScreenshotPath, Localization.Get("txt_share_facebook_title"), string.IsNullOrEmpty(shareContent) ? string.Empty : shareContent + " " + mPluginManager.AppLink));
                break;
            case GameButtonId.Share_SinaWeibo:
                shareContent = Localization.Get("txt_share_sinaweibo_content");
                yield return StartCoroutine(mPluginManager.ShareContentBySinaWeibo(mMainController.ScreenshotPath, Localization.Get("txt_share_sinaweibo_title"), string.IsNullOrEmpty(shareContent) ? string.Empty : shareContent + " " + mPluginManager.AppLink));
                break;
        }
    }

    /// <summary>
    /// Cancels a share in progress; otherwise it closes the popup exactly as an outside click does.
    /// </summary>
    public void ProcessBackEvent()
    {
        if (mContentIsShareing)
        {
            mPluginManager.ShareContentCancelledByUser();
        }
        else
        {
            OnPopupOutsideClicked();
        }
    }

    /// <summary>
    /// After 1.5 seconds it sets isAppear, which makes OnGUI clear the popup flag.
    /// </summary>
    private IEnumerator SavePhotoTip()
    {
        yield return new WaitForSeconds(1.5f);
        isAppear = true;
    }

    /// <summary>
    /// Saves directly only if both read and write external storage are granted; otherwise it
    /// requests both, and a grant defers the save to LateUpdate.
    /// </summary>
    private void SavePhoto(string photoPath)
    {
        Debug.Log("Alex->GameScreenshotCapture->SavePhoto->0");
        if (AndroidPermissionsWrapper.Instance.CheckSelfPermission("android.permission.READ_EXTERNAL_STORAGE") && AndroidPermissionsWrapper.Instance.CheckSelfPermission("android.permission.WRITE_EXTERNAL_STORAGE"))
        {
            Debug.Log("Alex->GameScreenshotCapture->SavePhoto->1");
            StartCoroutine(GamePluginManager.ShareManager.PhotoAlbumSaveImage(photoPath));
        }
        else
        {
            Debug.Log("Alex->GameScreenshotCapture->SavePhoto->2");
            RequestCameraPermissions();
        }
    }

    private void RequestCameraPermissions()
    {
        Debug.Log("Alex->GameScreenshotCapture->RequestCameraPermissions->0");
        // The pending flag is set before the request, so CaptureScreenshot waits however late the
        // result arrives.
        mPermissionRequestIsPending = true;
        AndroidPermissionsWrapper.Instance.OnRequestPermissionsResultEvent += HandlePermissionRequest;
        Debug.Log("Alex->GameScreenshotCapture->RequestCameraPermissions->1");
        AndroidPermissionsWrapper.Instance.RequestPermissions(new string[] { "android.permission.READ_EXTERNAL_STORAGE", "android.permission.WRITE_EXTERNAL_STORAGE" });
        Debug.Log("Alex->GameScreenshotCapture->RequestCameraPermissions->2");
    }

    /// <summary>
    /// Unsubscribes first so it handles only one result. Both permissions must be granted to queue
    /// the save, and pending clears either way, so a denial ends without saving.
    /// </summary>
    private void HandlePermissionRequest(string[] permissions, bool[] isGranted)
    {
        Debug.Log("Alex->GameScreenshotCapture->HandlePermissionRequest->0");
        AndroidPermissionsWrapper.Instance.OnRequestPermissionsResultEvent -= HandlePermissionRequest;
        if (WasPermissionGranted("android.permission.READ_EXTERNAL_STORAGE", permissions, isGranted) && WasPermissionGranted("android.permission.WRITE_EXTERNAL_STORAGE", permissions, isGranted))
        {
            Debug.Log("Alex->GameScreenshotCapture->HandlePermissionRequest->1");
            // The lock pairs with the read-and-clear in LateUpdate, so the flag is never set and
            // cleared at once.
            lock (this)
            {
                _savePhotoOnNextUpdate = true;
            }
        }
        mPermissionRequestIsPending = false;
    }

    /// <summary>
    /// Reading and clearing under one lock means each grant starts exactly one album save.
    /// </summary>
    private void LateUpdate()
    {
        bool doSavePhotoOnNextUpdate = false;
        lock (this)
        {
            doSavePhotoOnNextUpdate = _savePhotoOnNextUpdate;
            _savePhotoOnNextUpdate = false;
        }
        if (doSavePhotoOnNextUpdate)
        {
            StartCoroutine(GamePluginManager.ShareManager.PhotoAlbumSaveImage(mMainController.ScreenshotPath));
        }
    }

    /// <summary>
    /// Returns the grant result of the first matching entry, or false if the permission is absent;
    /// isGranted is indexed in parallel with permissions.
    /// </summary>
    private bool WasPermissionGranted(string permission, string[] permissions, bool[] isGranted)
    {
        Debug.Log("Alex->GameScreenshotCapture->WasPermissionGranted->0");
        for (int i = 0; i < permissions.Length; i++)
        {
            if (permissions[i] == permission)
            {
                return isGranted[i];
            }
        }
        Debug.Log("Alex->GameScreenshotCapture->WasPermissionGranted->1");
        return false;
    }
}
