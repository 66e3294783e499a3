// The start: plays Unity's part for the game. It creates the boot objects that the game's code does not
// look up by name, steps the engine's frames and passes on what is typed, one command a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	private const string Usage = "commands: click NAME | tap NAME | drag NAME DX DY | press NAME | release NAME | back | wait SECONDS | quit";

	public static int Main(string[] pArgs)
	{
		GameObject tMainObject = new GameObject("Main Controller");
		tMainObject.AddComponent<AudioSource>();
		GameObject tGestures = new GameObject("FingerGestures");
		tGestures.AddComponent<FingerGestures>();
		tGestures.transform.parent = tMainObject.transform;
		tMainObject.AddComponent<GameMainController>();
		new GameObject("Store Controller").AddComponent<GameStoreController>();
		HostLoop.Step();

		string tLine;
		while (!HostLoop.QuitRequested && (tLine = Console.ReadLine()) != null)
		{
			string[] tWords = tLine.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (tWords.Length == 0)
			{
				continue;
			}
			if (tWords[0] == "quit")
			{
				break;
			}
			if (!Perform(tWords))
			{
				Console.WriteLine(Usage);
			}
		}
		if (HostLoop.QuitRequested)
		{
			Console.WriteLine("The game quit.");
		}
		HostLoop.Pause(true);
		return 0;
	}

	private static bool Perform(string[] pWords)
	{
		string tCommand = pWords[0];
		if (tCommand == "back" && pWords.Length == 1)
		{
			HostLoop.PressKey(KeyCode.Escape);
			HostLoop.Step();
			return true;
		}
		if (tCommand == "wait" && pWords.Length == 2)
		{
			HostLoop.Run(float.Parse(pWords[1], CultureInfo.InvariantCulture));
			return true;
		}
		int tNameEnd = tCommand == "drag" ? pWords.Length - 2 : pWords.Length;
		if (tNameEnd < 2)
		{
			return false;
		}
		string tName = string.Join(" ", pWords, 1, tNameEnd - 1);
		GameObject tTarget = HostLoop.FindActive(tName);
		if (tTarget == null)
		{
			Console.WriteLine("no active object named " + tName);
			return true;
		}
		Vector2 tPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
		switch (tCommand)
		{
		case "click":
			Collider tCollider = tTarget.GetComponent<Collider>();
			if (tCollider != null && !tCollider.enabled)
			{
				Console.WriteLine(tName + " does not take touches now");
				return true;
			}
			tTarget.SendMessage("OnPress", true);
			tTarget.SendMessage("OnPress", false);
			tTarget.SendMessage("OnClick");
			break;
		case "tap":
			FingerGestures.DeliverTap(tTarget, tPosition);
			break;
		case "drag":
			Vector2 tDelta = new Vector2(float.Parse(pWords[pWords.Length - 2], CultureInfo.InvariantCulture), float.Parse(pWords[pWords.Length - 1], CultureInfo.InvariantCulture));
			FingerGestures.DeliverDrag(tTarget, tPosition, tDelta);
			break;
		case "press":
			FingerGestures.DeliverFingerDown(tTarget, tPosition);
			break;
		case "release":
			FingerGestures.DeliverFingerUp(tTarget, tPosition);
			break;
		default:
			return false;
		}
		HostLoop.Step();
		return true;
	}
}
