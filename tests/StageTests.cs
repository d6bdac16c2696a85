/*
 * Tests that run the stage scene from a frame script and check its printed output, its scene
 * objects and the saved PlayerPrefs. Each test sets the static ParameterHandler.stage and then
 * plays a script of waits, keys, clicks, drags and scripted hits on MainScene. Shows splits the
 * output into one snapshot per "show" command, in script order. Tap feeds one frame of touch input
 * directly. Tests that need earlier progress write PlayerPrefs before the run, and the run then
 * reads and updates them.
 */
using UnityEngine;
using Xunit;

public class StageTests : GameTest
{
	/// <summary>
	/// Grey is counted in a snapshot to find spent corks, and Lit is a star that was earned.
	/// </summary>
	const string Grey = "RGBA(0.3, 0.3, 0.3, 0.2)", Lit = "RGBA(1, 1, 1, 1)";
	/// <summary>
	/// Tests append further shots after this prefix, so their waits are counted from the point
	/// where the first shot has been judged.
	/// </summary>
	const string Shot = "wait 70\nkey Space\nwait 105\n"; // start, one shot, and its judging

	/// <summary>
	/// The stage number has to be in place before Host.Play loads MainScene. It is static, so it is
	/// still set after the run, and a later run in the same test uses it unless it is set again.
	/// </summary>
	static string Stage(int stage, string script)
	{
		ParameterHandler.stage = stage;
		return Host.Play(script, "MainScene");
	}

	// A tap on a phone: the touch and the mouse press that Unity makes of it come in the same frame.
	static void Tap(float x, float y, TouchPhase phase)
	{
		Input.mousePosition = new Vector3(x, y);
		// Only Began sets mouseDown and only Ended sets mouseUp, so any other phase gives a touch
		// with no mouse press or release.
		Input.mouseDown = phase == TouchPhase.Began;
		Input.mouseUp = phase == TouchPhase.Ended;
		// The touch carries the same point as the mouse, so code that reads touches and code that
		// reads the mouse both see a single press at (x, y).
		Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		Host.Frames(1);
	}

	[Fact]
	public void StageStartShowsItsNumberThenPlaysWithItsTraySlidingAndTheAdHidden()
	{
		// The first snapshot, at frame 59, still shows the stage banner. Two frames later the
		// banner is gone and the tray targets are in place.
		string output = Stage(2, "wait 59\nshow\nwait 2\nshow\n");
		string[] shows = Shows(output);

		Assert.Contains("StageCountText text \"Stage2\"", shows[0]);
		Assert.DoesNotContain("StageCountText", shows[1]);
		Assert.Contains("Tray/TargetBox2(Clone)", shows[1]);
		Assert.InRange(GameObject.Find("TargetBox2(Clone)").transform.position.x, 6f, 6.3f);
		Assert.Contains("play SE4\nplay BGM1\nad view", output);
		Assert.Matches("ad view \\d+ hidden", output);
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(17, 4)]
	[InlineData(24, 8)]
	[InlineData(36, 4)]
	public void EachStageGetsItsBulletsWithACorkForEach(int stage, int bullets)
	{
		// Each bullet is shown as one cork in each of two rows, so stage 24 with 8 bullets gives
		// 16 corks.
		Assert.Equal(2 * bullets, Count(Shows(Stage(stage, "show\n"))[0], "Cork(Clone)")); // two rows, one from each Start
	}

	[Fact]
	public void ArrowKeysTurnTheGun()
	{
		// Each frame that an arrow is held turns the gun one degree. Ten frames of RightArrow give
		// a yaw of 10, and five frames of UpArrow pitch it to -5, which the euler angles report as
		// 355.
		Stage(1, "key RightArrow 10\nkey UpArrow 5\n");

		Vector3 angles = GameObject.Find("Gun").transform.rotation.eulerAngles;
		Assert.InRange(angles.y, 9.9f, 10.1f);
		Assert.InRange(angles.x, 354.9f, 355.1f);
	}

	[Fact]
	public void JoystickAndTouchDragTurnTheGun()
	{
		// A 50-pixel horizontal drag away from the joystick turns the gun 50 degrees.
		Stage(1, "drag 300 600 50 0\nwait 5\n");
		Assert.InRange(GameObject.Find("Gun").transform.rotation.eulerAngles.y, 49.9f, 50.1f);

		Stage(1, "drag 108 192 50 0\nwait 5\n"); // on the joystick: the drag plus a quarter turn at half tilt
		Assert.InRange(GameObject.Find("Gun").transform.rotation.eulerAngles.y, 50.2f, 50.3f);
	}

	[Fact]
	public void SpaceFiresOneBulletPerJudgedShotThatFliesForwardAndSoundsAtItsFirstContactOnly()
	{
		// Space is held for three frames, then pressed again ten frames later, and this still
		// plays SE1 only once. The bullet touches the back bar twice but plays SE2 once. Sixty
		// frames later the bullet is gone.
		string output = Stage(1, "wait 70\nkey Space 3\nwait 10\nkey Space\nhit Bullet(Clone) BackBar\nhit Bullet(Clone) BackBar\nshow\nwait 60\nshow\n");
		string[] shows = Shows(output);

		Assert.Equal(1, Count(output, "play SE1"));
		Assert.Equal(1, Count(output, "play SE2"));
		Assert.Equal(2, Count(shows[0], Grey));
		Assert.Contains("Bullet(Clone)", shows[0]);
		Assert.DoesNotContain("Bullet(Clone)", shows[1]); // past the back bar
	}

	[Fact]
	public void FireButtonShootsAndABulletThatMissesTheBackBarGoesAfter200Frames()
	{
		// After 180 frames of RightArrow the bullet misses the back bar. It is still present 199
		// frames after the click and gone by frame 201.
		string[] shows = Shows(Stage(1, "key RightArrow 180\nclick 612 192\nwait 199\nshow\nwait 2\nshow\n"));

		Assert.Contains("Bullet(Clone)", shows[0]);
		Assert.DoesNotContain("Bullet(Clone)", shows[1]);

		Rect inset = GameObject.Find("FireButton").guiTexture.pixelInset;
		// A touch that begins and ends on the fire button must leave its pixel inset as it was
		// before.
		Tap(612, 192, TouchPhase.Began);
		Tap(612, 192, TouchPhase.Ended);
		Assert.Equal(inset, GameObject.Find("FireButton").guiTexture.pixelInset);
	}

	[Fact]
	public void TargetsBurstOnTheDestroyObjectsAndBulletsBurstTheLantern()
	{
		// Stage 4: the destroy cube is hit by both a bullet and a target. Only the target counts
		// toward destroyedTargetNum. A bullet that reaches the lantern bursts it as well, so there
		// are two bursts, each with a particle and SE3. Both particles are gone within 100 frames.
		string output = Stage(4, "wait 70\nkey Space\nhit TargetDestroyCube Bullet(Clone)\nhit TargetDestroyCube TargetBox(Clone)\nhit Chochin Bullet(Clone)\nwait 1\nshow\nwait 100\nshow\n");
		string[] shows = Shows(output);

		Assert.Equal(1, GameObject.Find("TargetDestroyCube").GetComponent<TargetDestroyController>().destroyedTargetNum);
		Assert.DoesNotContain("TargetBox(Clone)", shows[0]);
		Assert.Contains("TargetBox2(Clone)", shows[0]);
		Assert.DoesNotContain("Chochin", shows[0]);
		Assert.Equal(2, Count(shows[0], "Particle(Clone)"));
		Assert.Equal(2, Count(output, "play SE3"));
		Assert.DoesNotContain("Particle(Clone)", shows[1]);
	}

	[Fact]
	public void ClearShowsStarsAndNextSavesTheScoreAndReportsIt()
	{
		// The run starts from the title, and Center/Stage1 enters stage 1. The click at (360, 384)
		// presses Next on the clear screen.
		string output = Host.Play("press Center/Stage1\nwait 70\nkey Space\nhit TargetDestroyTable TargetBox(Clone)\nwait 110\nshow\nclick 360 384\nwait 2\nshow\n");
		string[] shows = Shows(output);

		Assert.Contains("ClearTexture(Clone)/Star3 texture " + Lit, shows[0]);
		Assert.Equal(3, Count(shows[0], "Particle(Clone)"));
		Assert.Contains("Next(Clone) text \"Next\"", shows[0]);
		Assert.Matches("ad view \\d+ visible", output);
		Assert.Contains("play Voice1", output);
		Assert.Contains("analytics EVENT: game, complete, 1, 3\nanalytics EVENT: game, star3, 1, 0\nNCMB saved Complete: stage=1, score=3\nOk NCMB", output);
		Assert.Equal(3, PlayerPrefs.GetInt("score1"));
		Assert.Equal(1, PlayerPrefs.GetInt("maxStage"));
		Assert.Contains("StageCountText text \"Stage2\"", shows[1]);
	}

	[Fact]
	public void ReplayWithFewerStarsKeepsTheBetterScoreAndMaxStage()
	{
		// A better earlier score and a higher maxStage are stored before the run, so the run must
		// not lower either of them.
		PlayerPrefs.SetInt("score1", 3);
		PlayerPrefs.SetInt("maxStage", 5);

		// Two shots and one hit clear the stage with two stars. The stored 3 and 5 stay because
		// only higher values replace them.
		string output = Stage(1, Shot + "key Space\nhit TargetDestroyTable TargetBox(Clone)\nwait 105\nshow\n");

		Assert.Contains("Star2 texture " + Lit, output);
		Assert.Contains("Star3 texture RGBA(0.5, 0.5, 0.5, 0.5)", output);
		Assert.Contains("play Voice0", output);
		Assert.Contains("game, star2, 1", output);
		Assert.Equal(3, PlayerPrefs.GetInt("score1"));
		Assert.Equal(5, PlayerPrefs.GetInt("maxStage"));
	}

	[Fact]
	public void NoBulletsLeftFailsAndRetryReplaysTheStage()
	{
		// Three shots miss and the stage fails. The same click point then hits Retry, which
		// reloads stage 2.
		string output = Stage(2, Shot + "key Space\nwait 105\nkey Space\nwait 205\nshow\nclick 360 384\nwait 2\nshow\n");
		string[] shows = Shows(output);

		Assert.Contains("FailedTexture(Clone)", shows[0]);
		Assert.Contains("Retry(Clone) text \"Retry\"", shows[0]);
		Assert.Matches("play SE5\nad view \\d+ visible\nanalytics EVENT: game, fail, 2, 0", output);
		Assert.Contains("StageCountText text \"Stage2\"", shows[1]);
	}

	[Fact]
	public void ClearTakesPriorityOverFailOnTheLastBullet()
	{
		// Stage 1 has three bullets. The third one hits, so the clear wins, scoring one star, and
		// the fail screen and SE5 never appear.
		string output = Stage(1, Shot + "key Space\nwait 105\nkey Space\nhit TargetDestroyTable TargetBox(Clone)\nwait 205\nshow\n");

		Assert.Contains("Star1 texture " + Lit, output);
		Assert.Contains("Star2 texture RGBA(0.5, 0.5, 0.5, 0.5)", output);
		Assert.DoesNotContain("FailedTexture", output);
		Assert.DoesNotContain("play SE5", output);
		Assert.Equal(1, PlayerPrefs.GetInt("score1"));
	}

	[Fact]
	public void ClearingTheLastStageReportsItAndNextOpensTheEndingWhoseTopReturnsToTheTitle()
	{
		string hits = "hit TargetDestroyTable TargetBoxSmallWhite(Clone)\nhit TargetDestroyTable TargetBoxSmallWhite(Clone)\n"
			+ "hit TargetDestroyTable TargetBoxSmall(Clone)\nhit TargetDestroyTable TargetBoxSmall(Clone)\nhit TargetDestroyTable TargetBeerBottle(Clone)\n";
		// No Space is pressed: the five scripted hits alone clear stage 45. The first click opens
		// the ending and the second goes to the title.
		string output = Stage(45, "wait 61\n" + hits + "wait 2\nclick 360 384\nwait 2\nshow\nclick 360 384\nwait 2\nshow\n");
		string[] shows = Shows(output);

		Assert.StartsWith("EndingScene", shows[0]);
		Assert.StartsWith("TitleScene", shows[1]);
		Assert.Equal(5, PlayerPrefs.GetInt("score45"));
		Assert.Contains("analytics EVENT: game, complete_all, 45, 5", output);
	}

	[Fact]
	public void StagePastTheLastGoesBackToTheTitle()
	{
		// A stage number past the last one leads to the title within one frame.
		Assert.StartsWith("TitleScene", Shows(Stage(46, "wait 1\nshow\n"))[0]);
	}

	[Fact]
	public void PauseMenuShowsTheAdAndClosesTopsRetriesAndQuits()
	{
		// The click at (648, 1216) opens the pause menu and the click at (576, 960) closes it. The
		// pattern checks that the ad is visible in the first snapshot and hidden before the
		// second.
		string output = Stage(3, "wait 70\nclick 648 1216\nshow\nclick 576 960\nwait 1\nshow\n");
		string[] shows = Shows(output);
		Assert.Contains("MenuDialog(Clone)/Quit text \"Quit\"", shows[0]);
		Assert.Matches("visible(.|\n)*-- (.|\n)*hidden(.|\n)*-- ", output);
		Assert.DoesNotContain("MenuDialog", shows[1]);

		Stage(3, "wait 70\nclick 648 1216\n");
		// While the touch on Top is held, its label is offset by (3, -3).
		Tap(360, 768, TouchPhase.Began);
		Assert.Equal(new Vector2(3, -3), GameObject.Find("Top").guiText.pixelOffset);

		// From the pause menu, clicking at 768 goes to the title, at 640 retries stage 3, and at
		// 512 quits, which leaves no snapshot.
		Assert.StartsWith("TitleScene", Shows(Stage(3, "wait 70\nclick 648 1216\nclick 360 768\nwait 2\nshow\n"))[0]);
		Assert.Contains("Stage3", Shows(Stage(3, "wait 70\nclick 648 1216\nclick 360 640\nwait 2\nshow\n"))[0]);
		Assert.Empty(Shows(Stage(3, "wait 70\nclick 648 1216\nclick 360 512\nshow\n")));
		Assert.True(Application.hasQuit);
	}
}
