/*
 * Loads every file under the build output's Resources folder through Resources.Load and checks the
 * song charts. Each prefab must load with a hierarchy, and every other file must parse as XML.
 * Console output is captured during loading and must not mention "Prefab ".
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using Xunit;

public class ResourcesTests
{
	private static string ResourcesFolder
	{
		get
		{
			return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Resources");
		}
	}

	private static string ResourceName(string pPath)
	{
		// Turns a full path into a load name by dropping the folder and its separator, using
		// forward slashes and removing the extension, so Resources\Dance\song.xml becomes
		// Dance/song.
		string tRelative = pPath.Substring(ResourcesFolder.Length + 1).Replace('\\', '/');
		return tRelative.Substring(0, tRelative.Length - Path.GetExtension(tRelative).Length);
	}

	[Fact]
	public void EveryPrefabAndDataFileLoads()
	{
		HostLoop.Reset();
		string[] tFiles = Directory.GetFiles(ResourcesFolder, "*", SearchOption.AllDirectories);
		Assert.NotEmpty(tFiles);
		TextWriter tConsole = System.Console.Out;
		StringWriter tLog = new StringWriter();
		// Console output is redirected so the load messages can be searched, and finally restores
		// it even when an assertion in LoadEach throws.
		System.Console.SetOut(tLog);
		try
		{
			LoadEach(tFiles);
		}
		finally
		{
			System.Console.SetOut(tConsole);
		}
		Assert.DoesNotContain("Prefab ", tLog.ToString());
	}

	private static void LoadEach(string[] pFiles)
	{
		foreach (string tFile in pFiles)
		{
			string tName = ResourceName(tFile);
			if (Path.GetExtension(tFile) == ".prefab")
			{
				GameObject tPrefab = Resources.Load<GameObject>(tName);
				Assert.True(tPrefab != null, tName);
				Assert.NotEmpty(tPrefab.GetComponentsInChildren<Transform>(true));
			}
			else
			{
				// Every other file must be a TextAsset holding well-formed XML, because LoadXml
				// throws otherwise.
				TextAsset tData = Resources.Load(tName) as TextAsset;
				Assert.True(tData != null, tName);
				new XmlDocument().LoadXml(tData.text);
			}
		}
	}

	[Fact]
	public void EverySongChartHasNotesOnAllFourTracks()
	{
		HostLoop.Reset();
		string[] tCharts = Directory.GetFiles(Path.Combine(ResourcesFolder, "Dance"));
		// There must be exactly six charts. Each one is read through SongData by name alone and
		// must use all four tracks, 0 to 3, and hold at least one note with a positive duration.
		Assert.Equal(6, tCharts.Length);
		foreach (string tChart in tCharts)
		{
			SongData tSong = new SongData();
			tSong.name = Path.GetFileNameWithoutExtension(tChart);
			List<Node> tNodes = tSong.Nodes;
			Assert.NotNull(tNodes);
			bool[] tTracks = new bool[4];
			bool tHasHold = false;
			foreach (Node tNode in tNodes)
			{
				tTracks[tNode.Track] = true;
				tHasHold |= tNode.Duration > 0f;
			}
			Assert.DoesNotContain(false, tTracks);
			Assert.True(tHasHold, tSong.name);
		}
	}
}
