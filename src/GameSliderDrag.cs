/*
 * Ties a drag thumb to a slider and a scroll view. Vertical drags on the thumb scroll the view,
 * and horizontal drags move the thumb along x within 12 to 292 and set the slider value to match.
 * Slider changes move the thumb back to its matching x.
 */
using UnityEngine;

public class GameSliderDrag : MonoBehaviour
{
    public UISlider mSlider;

    public UIScrollView mScrollView;

    public bool isNeedReset;

    private float mScrollValue = 0f;

    public float mDragDisValue = 0f;

    private void Start()
    {
        mSlider.onChange.Add(new EventDelegate(OnSliderValueChange));
        UIEventListener.Get(base.gameObject).onDrag = OnDragThumb;
    }

    private void OnDragThumb(GameObject pObj, Vector2 pPos)
    {
        float _y = Mathf.Abs(pPos.y);
        float _x = Mathf.Abs(pPos.x);
        // Ties go to scrolling; only clearly horizontal drags move the thumb.
        if (_y >= _x)
        {
            mScrollValue = pPos.y / 300f;
            mScrollView.Scroll(mScrollValue);
            return;
        }
        mDragDisValue += pPos.x;
        mDragDisValue = Mathf.Clamp(mDragDisValue, 12f, 292f);
        // Maps the clamped x to 0..1: x = 152 gives (152-12)/280 = 0.5.
        mSlider.value = (mDragDisValue - 12f) / 280f;
        base.transform.localPosition = new Vector3(mDragDisValue, base.transform.localPosition.y, base.transform.localPosition.z);
    }

    private void OnSliderValueChange()
    {
        // Inverse of the drag mapping: a value of 0.25 gives x = 82.
        mDragDisValue = mSlider.value * 280f + 12f;
        base.transform.localPosition = new Vector3(mDragDisValue, base.transform.localPosition.y, base.transform.localPosition.z);
    }
}
