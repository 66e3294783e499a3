/*
 * Checks that the engine's player loop drives the game's components: the stage roots and the phone
 * message react on the first Step, and the hidden message comes back after a delay of run time.
 * HostLoop is shared static state, so each test resets it in the constructor and test
 * parallelization is turned off for the assembly.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The engine stand-in's player loop and the rules the game rests on.</summary>
public class EngineLoopTests
{
	public EngineLoopTests()
	{
		HostLoop.Reset();
	}

	[Fact]
	public void TheLoopRunsStartUpdateAndWaitForSecondsOfTheGamesScripts()
	{
		GameObject tStage = new GameObject("Stage");
		GameObject tGuitarRoot = new GameObject("GuitarRoot");
		GameObject tDrumRoot = new GameObject("DrumRoot");
		GameInstrumenrRootPosController tRoots = tStage.AddComponent<GameInstrumenrRootPosController>();
		tRoots.chlidRootGos = new GameObject[] { tGuitarRoot, tDrumRoot };
		// Radius 2 along x puts the first root at (2,0,0) and the second opposite it at (-2,0,0).
		tRoots.childGoRadius = 2f;

		GameObject tPhone = new GameObject("Phone");
		GameObject tScreen = new GameObject("Screen");
		tScreen.transform.parent = tPhone.transform;
		GameObject tMessage = new GameObject("Message");
		tMessage.transform.parent = tScreen.transform;
		GamePhoneInviationForFirstNew tInvitation = tScreen.AddComponent<GamePhoneInviationForFirstNew>();
		tInvitation.newsList = new GameObject[] { tMessage };

		Assert.True(tMessage.activeSelf);
		HostLoop.Step();
		Assert.False(tMessage.activeSelf);
		Assert.True(tGuitarRoot.transform.localPosition == new Vector3(2f, 0f, 0f));
		Assert.True(tDrumRoot.transform.localPosition == new Vector3(-2f, 0f, 0f));

		tRoots.childGoRadius = 3f;
		// Setting reset makes the next Step lay the roots out again at the new radius, which moves
		// the guitar root to (3,0,0).
		tRoots.reset = true;
		HostLoop.Step();
		Assert.True(tGuitarRoot.transform.localPosition == new Vector3(3f, 0f, 0f));

		// The message is still hidden after 0.85 s more and shown within the next 0.1 s, so its
		// return falls between those two times.
		HostLoop.Run(0.85f);
		Assert.False(tMessage.activeSelf);
		HostLoop.Run(0.1f);
		Assert.True(tMessage.activeSelf);
	}
}
