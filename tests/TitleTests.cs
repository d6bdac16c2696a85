/*
 * Tests that run the title scene from a frame script and check its nine-button stage pages. The
 * checks cover locks that follow maxStage, stars that follow each saved score, the eased page
 * slide, entering a stage, and the start of music and tracking. Cleared seeds the PlayerPrefs that
 * the scene reads on load. TopMenuStages builds a TopMenu scene by hand through Application.levels
 * and reads back the stage of each button in it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	const string Dim = "RGBA(0.5, 0.5, 0.5, 0.5)", Lit = "RGBA(1, 1, 1, 1)";

	/// <summary>
	/// Each score is the stage number mod 5, so stored scores run 1, 2, 3, 4, 0 and repeat, which
	/// covers every star count from none to more than three.
	/// </summary>
	static void Cleared(int maxStage)
	{
		PlayerPrefs.SetInt("maxStage", maxStage);
		for (int stage = 1; stage <= maxStage; stage++) PlayerPrefs.SetInt("score" + stage, stage % 5);
	}

	[Fact]
	public void NewSaveOpensOnlyTheFirstStageOfTheFirstPage()
	{
		// With no save, the only open stage is stage 1, and no star is lit.
		string screen = Shows(Host.Play("show\n"))[0];

		for (int i = 1; i <= 9; i++) Assert.Contains($"Center/Stage{i}/Text Text \"{i}\"", screen);
		Assert.Contains("Center/Stage1 Button on", screen);
		for (int i = 2; i <= 9; i++) Assert.Contains($"Center/Stage{i} Button off", screen);
		Assert.DoesNotContain("Image " + Lit, screen);
		Assert.Contains("Prev Button off", screen);
		Assert.Contains("Next Button on", screen);
	}

	[Fact]
	public void SavedProgressOpensThePageOfTheNextStageWithLocksAndStars()
	{
		Cleared(12); // scores: stage 10 has 0, 11 has 1, 12 has 2, 13 none; stage 14 would be past the lock

		string screen = Shows(Host.Play("show\n"))[0];

		// The next stage, 13, is on the second page, 10 to 18. Its button (Stage4) is open and the
		// one after it is locked. Stage 11 scored 1, so one star is lit, and stage 12 scored 2.
		Assert.Contains("Center/Stage1/Text Text \"10\"", screen);
		Assert.Contains("Center/Stage9/Text Text \"18\"", screen);
		Assert.Contains("Center/Stage4 Button on", screen);
		Assert.Contains("Center/Stage5 Button off", screen);
		Assert.Contains("Center/Stage2/Star1 Image " + Lit, screen);
		Assert.Contains("Center/Stage2/Star2 Image " + Dim, screen);
		Assert.Contains("Center/Stage3/Star2 Image " + Lit, screen);
		Assert.Contains("Center/Stage3/Star3 Image " + Dim, screen);
		Assert.Contains("Left/Stage9/Star3 Image " + Lit, screen); // stage 9 scored 4: three stars at most
	}

	[Fact]
	public void NextSlidesOnePageWithEasingAndIgnoresAPressDuringTheSlide()
	{
		Host.Play("press Next\nwait 15\n");
		Assert.InRange(GameObject.Find("Center").transform.position.x, -677f, -673f); // easeOutQuart halfway: 15/16 of 720

		// A second Next five frames into the slide is ignored, so after 40 frames the menu has
		// moved exactly one page. Prev then brings back stages 1 to 9.
		string[] shows = Shows(Host.Play("press Next\nwait 5\npress Next\nwait 40\nshow\npress Prev\nwait 40\nshow\n"));

		Assert.Contains("Center/Stage1/Text Text \"10\"", shows[0]);
		Assert.Contains("Right/Stage1/Text Text \"19\"", shows[0]);
		Assert.Contains("Prev Button on", shows[0]);
		Assert.Equal(0f, GameObject.Find("Center").transform.position.x);
		Assert.Contains("Center/Stage1/Text Text \"1\"", shows[1]);
		Assert.Contains("Prev Button off", shows[1]);
	}

	[Fact]
	public void LastPageTurnsNextOffAndHidesTheButtonsPastTheLastStage()
	{
		// With stage 35 cleared, the menu opens on the page with stage 36, which runs from 28 to
		// 36.
		Cleared(35);

		string[] shows = Shows(Host.Play("show\npress Next\nwait 40\nshow\n"));

		Assert.Contains("Center/Stage1/Text Text \"28\"", shows[0]);
		Assert.Contains("Next Button on", shows[0]);
		// On the last page, 37 to 45, stage 45 is still locked and there is no page to its right.
		Assert.Contains("Center/Stage9/Text Text \"45\"", shows[1]);
		Assert.Contains("Center/Stage9 Button off", shows[1]);
		Assert.DoesNotContain("Right/Stage", shows[1]);
		Assert.Contains("Next Button off", shows[1]);
		Assert.Contains("Prev Button on", shows[1]);
	}

	[Fact]
	public void PressingAnOpenStageShowsTheLoadingPanelAndStartsThatStage()
	{
		Cleared(12);

		// Stage 14 (Stage5) is locked, so pressing it does nothing. Stage 13 shows the loading
		// panel and is loaded within two frames.
		string[] shows = Shows(Host.Play("press Center/Stage5\nshow\npress Center/Stage4\nshow\nwait 2\nshow\n"));

		Assert.DoesNotContain("LoadingPanel", shows[0]);
		Assert.Contains("LoadingPanel/Text Text \"Now Loading...\"", shows[1]);
		Assert.Equal(13, ParameterHandler.stage);
		Assert.StartsWith("MainScene", shows[2]);
		Assert.Contains("StageCountText text \"Stage13\"", shows[2]);
	}

	[Fact]
	public void TitleMusicStartsAfterOneSecondAndTrackingStarts()
	{
		string output = Host.Play("wait 58\nshow\nwait 3\n");

		Assert.Contains("analytics: tracking started", output);
		Assert.Equal(1, Count(output, "play BGM0"));
		// BGM0 plays only once in 61 frames and only after the snapshot taken at frame 58.
		Assert.True(output.IndexOf("play BGM0") > output.IndexOf("-- TitleScene"));
	}

	[Fact]
	public void PagedTopMenuOpensOnThePageOfTheLastChosenStage()
	{
		// MAX_PAGE is static, so the finally block puts back 1 to keep the other tests from being
		// affected.
		Const.MAX_PAGE = 5;
		try
		{
			// A last stage of 5 opens page one, stages 1 to 9, and a last stage of 12 opens page
			// two, stages 10 to 18.
			Assert.Equal(Enumerable.Range(1, 9), TopMenuStages(5));
			Assert.Equal(Enumerable.Range(10, 9), TopMenuStages(12));
		}
		finally
		{
			Const.MAX_PAGE = 1;
		}
	}

	// TopMenu, the title menu that no scene of the host loads, in a scene wired as its fields expect.
	static List<int> TopMenuStages(int lastStage)
	{
		ParameterHandler.stage = lastStage;
		// Application.levels maps the scene name to a builder, so Host.Play on "TopMenu" runs this
		// builder.
		Application.levels["TopMenu"] = () =>
		{
			Scenes.Common();
			var button = Scenes.TextureButton(Scenes.Prefab("StageButton"), 100, 100).AddComponent<StageButtonController>();
			button.guiText = Scenes.Make("Text", button.gameObject);
			button.guiText.AddComponent<GUIText>();
			button.star1 = Scenes.Texture(Scenes.Make("Star1", button.gameObject), 20, 20);
			button.star2 = Scenes.Texture(Scenes.Make("Star2", button.gameObject), 20, 20);
			button.star3 = Scenes.Texture(Scenes.Make("Star3", button.gameObject), 20, 20);
			var menu = Scenes.Make("TopMenu").AddComponent<TopMenu>();
			menu.stageButton = button.gameObject;
			menu.quitButton = Scenes.TextureButton(Scenes.Make("Quit"), 80, 80);
			menu.pageNextButton = Scenes.TextureButton(Scenes.Make("PageNext"), 80, 80);
			menu.pagePrevButton = Scenes.TextureButton(Scenes.Make("PagePrev"), 80, 80);
		};
		Host.Play("", "TopMenu");
		// Where(b => b) uses Unity's object truth test, so objects without a StageButtonController
		// are dropped.
		return Engine.SceneObjects.Select(o => o.GetComponent<StageButtonController>()).Where(b => b).Select(b => b.stage).ToList();
	}
}
