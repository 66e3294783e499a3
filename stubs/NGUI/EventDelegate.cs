// Stand-in for the NGUI plug-in, which is not in this repository.
using System.Collections.Generic;

/// <summary>A callback kept in a list of handlers (onChange).</summary>
public class EventDelegate
{
	public delegate void Callback();

	private Callback mCallback;

	public EventDelegate(Callback pCallback)
	{
		mCallback = pCallback;
	}

	public static void Execute(List<EventDelegate> pList)
	{
		EventDelegate[] tDelegates = pList.ToArray();
		for (int i = 0; i < tDelegates.Length; i++)
		{
			tDelegates[i].mCallback();
		}
	}
}
