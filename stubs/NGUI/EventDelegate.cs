// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;

/// <summary>A callback kept in a list of handlers (onChange, onFinished ...).</summary>
public class EventDelegate
{
	public delegate void Callback();

	private Callback mCallback;

	public EventDelegate(Callback pCallback)
	{
		mCallback = pCallback;
	}

	public void Execute()
	{
		if (mCallback != null)
		{
			mCallback();
		}
	}

	public static void Execute(List<EventDelegate> pList)
	{
		if (pList == null)
		{
			return;
		}
		EventDelegate[] tDelegates = pList.ToArray();
		for (int i = 0; i < tDelegates.Length; i++)
		{
			if (tDelegates[i] != null)
			{
				tDelegates[i].Execute();
			}
		}
	}
}
