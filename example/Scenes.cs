// The three scenes that Unity would load from the project's scene files, built in code from the game's own
// classes and wired as their fields expect. GUI elements stand at viewport positions (0..1), 3D objects in world units.
using UnityEngine;
using UnityEngine.UI;

static class Scenes
{
	public static void Register()
	{
		Application.levels["TitleScene"] = TitleScene;
		Application.levels["MainScene"] = MainScene;
		Application.levels["EndingScene"] = EndingScene;
	}

	internal static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (parent != null) o.transform.parent = parent.transform;
		return o;
	}

	internal static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

	internal static GameObject Texture(GameObject o, float width, float height)
	{
		o.AddComponent<GUITexture>().pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return o;
	}

	internal static GameObject TextureButton(GameObject o, float width, float height)
	{
		Texture(o, width, height).AddComponent<TextureButtonController>();
		return o;
	}

	static GameObject TextButton(GameObject o, string text)
	{
		o.AddComponent<GUIText>().text = text;
		o.AddComponent<TextButtonController>();
		return o;
	}

	internal static void Common()
	{
		var sound = Make("SoundManager").AddComponent<SoundManager>();
		sound.BGM = Clips("BGM", 2);
		sound.SE = Clips("SE", 6);
		sound.Voice = Clips("Voice", 2);
		Make("AdManager").AddComponent<AdManager>();
	}

	static AudioClip[] Clips(string name, int count)
	{
		var clips = new AudioClip[count];
		for (int i = 0; i < count; i++) clips[i] = new AudioClip(name + i);
		return clips;
	}

	static void TitleScene()
	{
		Common();
		TitleController title = null;
		string[] names = { "Left", "Center", "Right" };
		var containers = new GameObject[3];
		for (int c = 0; c < 3; c++)
		{
			containers[c] = Make(names[c], null, (c - 1) * Screen.width);
			containers[c].AddComponent<ButtonContainerController>();
			for (int i = 1; i <= Const.STAGE_IN_PAGE; i++)
			{
				int index = i;
				GameObject button = Make("Stage" + i, containers[c], (c - 1) * Screen.width);
				button.AddComponent<Button>().onClick.AddListener(() => title.OnStageButtonClick(index));
				var stageButton = button.AddComponent<TitleStageButtonControllre>();
				stageButton.text = Make("Text", button);
				stageButton.text.AddComponent<Text>();
				stageButton.stars = new GameObject[3];
				for (int s = 0; s < 3; s++)
				{
					stageButton.stars[s] = Make("Star" + (s + 1), button);
					stageButton.stars[s].AddComponent<Image>();
				}
			}
		}
		GameObject prev = Make("Prev"), next = Make("Next");
		prev.AddComponent<Button>().onClick.AddListener(() => title.MovePrev());
		next.AddComponent<Button>().onClick.AddListener(() => title.MoveNext());
		GameObject loading = Make("LoadingPanel");
		loading.AddComponent<Image>();
		Make("Text", loading).AddComponent<Text>().text = "Now Loading...";
		title = Make("TitleController").AddComponent<TitleController>();
		title.Containers = containers;
		title.PrevButton = prev;
		title.NextButton = next;
		title.LoadingPanel = loading;
		Make("ParameterHandler").AddComponent<ParameterHandler>();
	}

	static void MainScene()
	{
		Common();
		var joystick = Texture(Make("Joystick", null, 0.15f, 0.15f), 200, 200).AddComponent<Joystick>();
		GameObject bullet = Prefab("Bullet");
		bullet.tag = "bullet";
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<BulletControl>();
		var gun = Make("Gun", null, 0, 3, -10).AddComponent<GunController>();
		gun.rotateSpeed = 1;
		gun.fireFoace = 30;
		gun.bulletFab = bullet;
		gun.singleJoyStick = joystick.gameObject;
		gun.joystick = joystick;
		Make("BackBar", null, 0, 0, 20);
		GameObject particle = Prefab("Particle");
		var tray = Make("Tray", null, 0, 0, 5).AddComponent<TrayController>();
		tray.sideBarRight = Make("SideBarRight", null, 8);
		tray.sideBarLeft = Make("SideBarLeft", null, -8);
		tray.targetBox = Target("TargetBox");
		tray.targetBox2 = Target("TargetBox2");
		tray.targetBoxMiddle = Target("TargetBoxMiddle");
		tray.targetBoxMiddle2 = Target("TargetBoxMiddle2");
		tray.targetBoxSmallGum = Target("TargetBoxSmallGum");
		tray.targetBoxSmall = Target("TargetBoxSmall");
		tray.targetBoxSmallWhite = Target("TargetBoxSmallWhite");
		tray.targetCan = Target("TargetCan");
		tray.targetDaruma = Target("TargetDaruma");
		tray.targetBeerBottle = Target("TargetBeerBottle");
		GameObject[] destroyers = { Make("TargetDestroyCube", null, 0, -2, 5), Make("TargetDestroyCubeUpper", null, 0, 12, 5), Make("TargetDestroyTable", null, 0, -1, 5) };
		foreach (GameObject o in destroyers) o.AddComponent<TargetDestroyController>().particelPrefab = particle;
		Make("Chochin", null, 6, 10, 12).AddComponent<ChochinController>().particelPrefab = particle;
		GameObject stageCount = Make("StageCountText", null, 0.5f, 0.5f);
		stageCount.AddComponent<GUIText>();
		GameObject fire = TextureButton(Make("FireButton", null, 0.85f, 0.15f), 160, 160);
		GameObject pause = TextureButton(Make("PauseButton", null, 0.9f, 0.95f), 80, 80);

		GameObject status = Make("GameStatus");
		var handler = status.AddComponent<GameStatusHandler>();
		handler.tray1 = tray.gameObject;
		handler.targetDestroyCube = destroyers[0];
		handler.targetDestroyCubeUpper = destroyers[1];
		handler.targetDestroyTable = destroyers[2];
		handler.stageCountText = stageCount;
		handler.gun = gun.gameObject;
		var gui = status.AddComponent<GuiController>();
		gui.gunController = gun;
		gui.FireButton = fire;
		gui.PauseButton = pause;
		gui.clearTexture = Texture(Prefab("ClearTexture"), 400, 200);
		var clear = gui.clearTexture.AddComponent<ClearTextureController>();
		clear.stars = new GameObject[3];
		for (int s = 0; s < 3; s++) clear.stars[s] = Texture(Make("Star" + (s + 1), gui.clearTexture, (s - 1) * 0.1f, 0.05f), 60, 60);
		gui.faliedTexture = Texture(Prefab("FailedTexture"), 400, 200);
		gui.nextTexture = TextButton(Prefab("Next"), "Next");
		gui.retryTexture = TextButton(Prefab("Retry"), "Retry");
		gui.menuDialog = Texture(Prefab("MenuDialog"), 500, 700);
		var menu = gui.menuDialog.AddComponent<MenuDialog>();
		menu.closeButton = TextureButton(Make("Close", gui.menuDialog, 0.3f, 0.25f), 80, 80);
		menu.topButton = TextButton(Make("Top", gui.menuDialog, 0, 0.1f), "Top");
		menu.retryButton = TextButton(Make("Retry", gui.menuDialog, 0, 0), "Retry");
		menu.quitButton = TextButton(Make("Quit", gui.menuDialog, 0, -0.1f), "Quit");
		gui.cork = Texture(Prefab("Cork"), 40, 60);
		gui.cork.AddComponent<CorkController>();
		gui.particelPrefab = particle;
	}

	static GameObject Target(string name)
	{
		GameObject o = Prefab(name);
		o.tag = "target";
		o.AddComponent<TargetBoxController>();
		return o;
	}

	static void EndingScene()
	{
		Common();
		GameObject top = TextButton(Make("Top", null, 0.5f, 0.3f), "Top");
		Make("EndingController").AddComponent<EndingController>().topButton = top;
	}
}
