using System.Collections.Generic;

/// <summary>
/// The dress slots (style categories) that the steps so far have offered to dress.
/// </summary>
public class GameDressedSlotInfo
{
	private List<string> mSlots = new List<string>();

	public void AddSlot(string pCategory)
	{
		if (!mSlots.Contains(pCategory))
		{
			mSlots.Add(pCategory);
		}
	}

	public void AddSlots(GameDressedSlotInfo pInfo)
	{
		foreach (string tSlot in pInfo.mSlots)
		{
			AddSlot(tSlot);
		}
	}

	public bool IsDressed(string pCategory)
	{
		return mSlots.Contains(pCategory);
	}
}
