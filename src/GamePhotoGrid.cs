/*
 * Once, in Start, sizes and places the shadow and guide-line sprites of a photo grid so they span
 * the screen in NGUI UI units. The conversion uses the manual height of the parent UIRoot.
 */
using UnityEngine;

public class GamePhotoGrid : MonoBehaviour
{

    public UISprite mShadowLeft;
    public UISprite mShadowRight;
    public UISprite mShadowTop;
    public UISprite mShadowBottom;

    public UISprite mLineLeft;
    public UISprite mLineRight;
    public UISprite mLineTop;
    public UISprite mLineBottom;

    // Use this for initialization
    void Start()
    {
        UIRoot parent = NGUITools.FindInParents<UIRoot>(this.gameObject);
        // Screen.width * manualHeight / Screen.height converts the pixel width into UI units using
        // integer arithmetic. For a 1920x1080 screen with manualHeight 720, this gives 1920 * 720
        // / 1080 = 1280. The height expressions reduce to manualHeight, which is 720.
        mShadowTop.width = Screen.width * parent.manualHeight / Screen.height;
        mShadowBottom.width = Screen.width * parent.manualHeight / Screen.height;
        mShadowLeft.height = Screen.height * parent.manualHeight / Screen.height;
        mShadowRight.height = Screen.height * parent.manualHeight / Screen.height;

        mLineTop.width = Screen.width * parent.manualHeight / Screen.height;
        mLineBottom.width = Screen.width * parent.manualHeight / Screen.height;
        mLineLeft.height = Screen.height * parent.manualHeight / Screen.height;
        mLineRight.height = Screen.height * parent.manualHeight / Screen.height;
     
        Vector3 pos = mLineLeft.transform.localPosition;
        // Each x or y is a sixth of the UI-space size, set on the line's local position.
        pos.x = -Screen.width * parent.manualHeight / Screen.height / 6;
        mLineLeft.transform.localPosition = pos;
        pos = mLineRight.transform.localPosition;
        pos.x = Screen.width * parent.manualHeight / Screen.height / 6;
        mLineRight.transform.localPosition = pos;
        pos = mLineTop.transform.localPosition;
        // In the 1920x1080 example, the left and right lines sit at x = -213 and 213 (1280 / 6,
        // truncated), and the top and bottom lines at y = -120 and 120.
        pos.y = -Screen.height * parent.manualHeight / Screen.height / 6;
        mLineTop.transform.localPosition = pos;
        pos = mLineBottom.transform.localPosition;
        pos.y = Screen.height * parent.manualHeight / Screen.height / 6;
        mLineBottom.transform.localPosition = pos;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
