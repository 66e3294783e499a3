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
        // Sizes are in UIRoot units: screen pixels scaled so screen height equals manualHeight.
        UIRoot parent = NGUITools.FindInParents<UIRoot>(this.gameObject);
        // Screen width in UI units: at 1920x1080 with manualHeight 720 this gives 1920*720/1080 =
        // 1280. Integer division drops any remainder.
        mShadowTop.width = Screen.width * parent.manualHeight / Screen.height;
        mShadowBottom.width = Screen.width * parent.manualHeight / Screen.height;
        mShadowLeft.height = Screen.height * parent.manualHeight / Screen.height;
        mShadowRight.height = Screen.height * parent.manualHeight / Screen.height;

        mLineTop.width = Screen.width * parent.manualHeight / Screen.height;
        mLineBottom.width = Screen.width * parent.manualHeight / Screen.height;
        mLineLeft.height = Screen.height * parent.manualHeight / Screen.height;
        mLineRight.height = Screen.height * parent.manualHeight / Screen.height;
     
        Vector3 pos = mLineLeft.transform.position;
        // Each x or y is a sixth of the UI-space size, and pos is a copy that is never written
        // back to a transform.
        pos.x = -Screen.width * parent.manualHeight / Screen.height / 6;
        pos = mLineRight.transform.position;
        pos.x = Screen.width * parent.manualHeight / Screen.height / 6;
        pos = mLineTop.transform.position;
        pos.y = -Screen.height * parent.manualHeight / Screen.height / 6;
        pos = mLineBottom.transform.position;
        pos.y = Screen.height * parent.manualHeight / Screen.height / 6;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
