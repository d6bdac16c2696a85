// The host's part that Unity plays on a phone: loads a scene, runs the frames and hands in the player's
// input, read as commands one a line (see README). Progress is kept in playerprefs.txt.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main(string[] args)
	{
		PlayerPrefs.Load("playerprefs.txt");
		Run(Console.In, args.Length > 0 ? args[0] : "TitleScene");
	}

	// Runs a script of commands with PlayerPrefs as they are in memory, and returns what was printed.
	public static string Play(string script, string scene = "TitleScene")
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Run(new StringReader(script), scene);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	static void Run(TextReader input, string scene)
	{
		Scenes.Register();
		Engine.Start(scene);
		Frames(1);
		string line;
		while (!Application.hasQuit && (line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) Command(words);
		}
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "wait":
				Frames(int.Parse(w[1]));
				break;
			case "click":
				Input.mousePosition = new Vector3(F(w[1]), F(w[2]));
				Input.mouseDown = true;
				Frames(1);
				Input.mouseUp = true;
				Frames(1);
				break;
			case "key":
				Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
				Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
				Input.keys.Clear();
				break;
			case "drag":
				var start = new Vector2(F(w[1]), F(w[2]));
				var delta = new Vector2(F(w[3]), F(w[4]));
				var end = new Vector2(start.x + delta.x, start.y + delta.y);
				Touch(TouchPhase.Began, start, Vector2.zero);
				Touch(TouchPhase.Moved, end, delta);
				Touch(TouchPhase.Ended, end, Vector2.zero);
				break;
			case "press":
				Button button = Find(w[1])?.GetComponent<Button>();
				if (button && button.interactable) button.onClick.Invoke();
				else Console.WriteLine("cannot press " + w[1]);
				break;
			case "hit":
				GameObject a = Find(w[1]), b = Find(w[2]);
				if (!a || !b)
				{
					Console.WriteLine("nothing to hit: " + w[1] + " " + w[2]);
					break;
				}
				a.SendMessage("OnCollisionEnter", new Collision(b));
				b.SendMessage("OnCollisionEnter", new Collision(a));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + w[0]);
				break;
		}
	}

	static float F(string word) => float.Parse(word, System.Globalization.CultureInfo.InvariantCulture);

	static void Touch(TouchPhase phase, Vector2 position, Vector2 delta)
	{
		Input.touches.Add(new Touch { phase = phase, position = position, deltaPosition = delta });
		Frames(1);
	}

	internal static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.hasQuit; i++)
		{
			Engine.RunFrame();
			Input.mouseDown = Input.mouseUp = false;
			Input.touches.Clear();
		}
	}

	static string Path(GameObject o) => o.transform.parent == null ? o.name : Path(o.transform.parent.gameObject) + "/" + o.name;

	// An object by its path (Center/Stage1) or its name (TargetBox(Clone)).
	static GameObject Find(string name) => Engine.SceneObjects.FirstOrDefault(o => Path(o) == name || o.name == name);

	static void Show()
	{
		Console.WriteLine("-- " + Application.loadedLevelName);
		foreach (GameObject o in Engine.SceneObjects)
		{
			string path = Path(o), line = path;
			if (o.guiText) line += " text \"" + o.guiText.text + "\"";
			if (o.guiTexture) line += " texture " + o.guiTexture.color + " " + o.guiTexture.GetScreenRect();
			Text text = o.GetComponent<Text>();
			if (text) line += " Text \"" + text.text + "\"";
			Image image = o.GetComponent<Image>();
			if (image) line += " Image " + image.color;
			Button button = o.GetComponent<Button>();
			if (button) line += button.interactable ? " Button on" : " Button off";
			if (line == path) line += " at " + o.transform.position + " turned " + o.transform.rotation.eulerAngles;
			Console.WriteLine(line);
		}
	}
}
