/*
 * Checks that dragging GameSliderDrag's thumb moves the linked UISlider and scrolls the view, and
 * that setting the slider value moves the thumb.
 */
using UnityEngine;
using Xunit;

public class PluginsTests
{
	[Fact]
	public void SliderThumbDragsTheSliderAndScrollsTheView()
	{
		HostLoop.Reset();
		UISlider tSlider = new GameObject("Slider").AddComponent<UISlider>();
		GameObject tView = new GameObject("View");
		UIPanel tPanel = tView.AddComponent<UIPanel>();
		tPanel.baseClipRegion = new Vector4(0f, 0f, 400f, 600f);
		GameObject tThumb = new GameObject("Thumb");
		GameSliderDrag tDrag = tThumb.AddComponent<GameSliderDrag>();
		tDrag.mSlider = tSlider;
		tDrag.mScrollView = tView.AddComponent<UIScrollView>();
		tDrag.mDragDisValue = 12f;
		HostLoop.Step();

		// A drag of 140 gives a value of 0.5 with the thumb at 152, and a value of 1 puts it at
		// 292. Both fit a 280-unit track that starts at mDragDisValue, which is 12.
		tThumb.SendMessage("OnDrag", new Vector2(140f, 10f));
		Assert.Equal(0.5f, tSlider.value, 3);
		Assert.Equal(152f, tThumb.transform.localPosition.x, 3);

		tSlider.value = 1f;
		Assert.Equal(292f, tThumb.transform.localPosition.x, 3);

		// A vertical drag of 150 moves the view up by 300, while the panel's clip offset moves by
		// the opposite amount.
		tThumb.SendMessage("OnDrag", new Vector2(0f, 150f));
		Assert.Equal(300f, tView.transform.localPosition.y, 3);
		Assert.Equal(-300f, tPanel.clipOffset.y, 3);
	}
}
