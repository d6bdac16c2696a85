/*
 * Drives scripted play sessions through Host.Play and checks the text it prints; GameTest clears
 * saved prefs and sets ParameterHandler.stage to 1 before each test, so that no test sees
 * another's state. The single test waits on the title, presses the first stage button, and then
 * checks the main scene that opens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		ParameterHandler.stage = 1;
	}

	// The screens printed by each 'show' of a script, in order.
	protected static string[] Shows(string output) => output.Split("-- ").Skip(1).ToArray();

	/// <summary>
	/// Counts non-overlapping occurrences of part, since n matches split the text into n + 1
	/// pieces: "a,b,c" split on "," gives three pieces, so two.
	/// </summary>
	protected static int Count(string text, string part) => text.Split(part).Length - 1;
}

public class HostTests : GameTest
{
	[Fact]
	public void TitleStartsAndItsFirstStageOpensTheMainScene()
	{
		string output = Host.Play("wait 70\nshow\npress Center/Stage1\nwait 2\nshow\n");
		string[] shows = Shows(output);

		Assert.StartsWith("TitleScene", shows[0]);
		Assert.Contains("Center/Stage1 Button on", shows[0]);
		Assert.Contains("Center/Stage2 Button off", shows[0]);
		Assert.Contains("play BGM0", output);
		Assert.StartsWith("MainScene", shows[1]);
		Assert.Contains("StageCountText text \"Stage1\"", shows[1]);
		Assert.Equal(6, Count(shows[1], "Cork(Clone)"));
		Assert.Equal(1, Count(shows[1], "Tray/TargetBox(Clone)"));
	}
}
