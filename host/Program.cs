// The start: plays Unity's part for the game. It creates the boot objects that the game's code does not
// look up by name, steps the engine's frames and passes on what is typed, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	private const string Usage = "commands: look | click NAME | tap NAME | drag NAME DX DY | press NAME | release NAME | back | gate pass | gate decline | wait SECONDS | quit"
		+ " (NAME#N: the Nth object of that name that look shows)";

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
		if (tCommand == "look" && pWords.Length == 1)
		{
			Look();
			return true;
		}
		if (tCommand == "gate" && pWords.Length == 2 && (pWords[1] == "pass" || pWords[1] == "decline"))
		{
			NativePhone.ParentalGatePassed = pWords[1] == "pass";
			Console.WriteLine("The parental gate is " + (NativePhone.ParentalGatePassed ? "passed" : "declined") + " from now on.");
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
		GameObject tTarget = Find(tName);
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

	/// <summary>
	/// Prints what the screen shows: each object that a click or a touch reaches, by its name (NAME#N
	/// where names repeat), and the text of each label.
	/// </summary>
	private static void Look()
	{
		List<GameObject> tShown = HostLoop.ShownObjects();
		List<GameObject> tReachable = Reachable(tShown);
		foreach (GameObject tObject in tShown)
		{
			if (tReachable.Contains(tObject))
			{
				List<GameObject> tSameName = tReachable.FindAll(delegate(GameObject pOther) { return pOther.name == tObject.name; });
				Console.WriteLine(tSameName.Count > 1 ? tObject.name + "#" + (tSameName.IndexOf(tObject) + 1) : tObject.name);
			}
			UILabel tLabel = tObject.GetComponent<UILabel>();
			if (tLabel != null)
			{
				Console.WriteLine(tObject.name + ": " + tLabel.text);
			}
		}
	}

	/// <summary>NAME#N is the Nth object of that name that look shows; a plain NAME the newest active one.</summary>
	private static GameObject Find(string pName)
	{
		int tHash = pName.LastIndexOf('#');
		int tNumber;
		if (tHash < 0 || !int.TryParse(pName.Substring(tHash + 1), out tNumber))
		{
			return HostLoop.FindActive(pName);
		}
		foreach (GameObject tObject in Reachable(HostLoop.ShownObjects()))
		{
			if (tObject.name == pName.Substring(0, tHash) && --tNumber == 0)
			{
				return tObject;
			}
		}
		return null;
	}

	/// <summary>The shown objects with an enabled collider, or with no collider and a script that takes presses or clicks.</summary>
	private static List<GameObject> Reachable(List<GameObject> pShown)
	{
		List<GameObject> tReachable = new List<GameObject>();
		foreach (GameObject tObject in pShown)
		{
			Collider tCollider = tObject.GetComponent<Collider>();
			if (tCollider != null ? tCollider.enabled : HostLoop.TakesMessage(tObject, "OnClick") || HostLoop.TakesMessage(tObject, "OnPress"))
			{
				tReachable.Add(tObject);
			}
		}
		return tReachable;
	}
}
