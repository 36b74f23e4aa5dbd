// Does the engine's part for `dotnet run`: builds the scene as its scene file would, loads it, then
// turns each typed line into a click or the call that the ball's scripts make in the game.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {
	public static void Main () {
		Load ();
		string line;
		// The loop ends when input ends, because ReadLine then returns null; leading and trailing
		// spaces are trimmed before matching.
		while ((line = Console.ReadLine ()) != null) {
			Command (line.Trim ());
		}
	}

	/// <summary>
	/// Build must be registered under "Game" before LoadScene, which looks the builder up by that
	/// name. Show then prints the first screen.
	/// </summary>
	public static void Load () {
		SceneManager.builders["Game"] = Build;
		SceneManager.LoadScene ("Game");
		Show ();
	}

	/// <summary>
	/// Every field is filled here, before LoadScene runs Awake and Start, so the scripts see their
	/// clips, panels and buttons at startup. Only the start panel begins active; Panel creates the
	/// other three inactive.
	/// </summary>
	static void Build () {
		Add<Camera> ("Main Camera");
		Add<Wall> ("Wall");
		Add<GoalKeeper> ("GoalKeeper");
		MyGameManager game = Add<MyGameManager> ("GameManager");
		game.kikList = new List<AudioClip> { Clip ("kick1"), Clip ("kick2") };
		game.golAudioClip = Clip ("goal");
		MyGUIManager gui = Add<MyGUIManager> ("GUIManager");
		gui.panelStart = new GameObject ("start panel");
		gui.panelGame = Panel ("game panel");
		gui.panelPause = Panel ("pause panel");
		gui.panelGameOver = Panel ("game over panel");
		gui.btnStart = Add<Button> ("btnStart");
		gui.btnPause = Add<Button> ("btnPause");
		gui.btnContinue = Add<Button> ("btnContinue");
		gui.btnPlayAgain = Add<Button> ("btnPlayAgain");
		gui.labelScores = Add<Text> ("labelScores");
		gui.labelBalls = Add<Text> ("labelBalls");
		gui.labelBestScores = Add<Text> ("labelBestScores");
		gui.labelTotalScores = Add<Text> ("labelTotalScores");
		gui.btnSound = Clip ("click");
		gui.goSound = Clip ("game over");
	}

	/// <summary>
	/// Each component gets its own GameObject, and AddComponent copies the object's name onto it.
	/// That is why sounds are printed under "GameManager" or "GUIManager".
	/// </summary>
	static T Add<T> (string name) where T : Component, new() {
		return new GameObject (name).AddComponent<T> ();
	}

	static GameObject Panel (string name) {
		GameObject panel = new GameObject (name);
		panel.SetActive (false);
		return panel;
	}

	/// <summary>
	/// Only the name is read afterwards, when a played sound is printed.
	/// </summary>
	static AudioClip Clip (string name) {
		return AudioClip.Create (name, 1, 1, 44100, false);
	}

	/// <summary>
	/// Words are split on single spaces, so "score  3" gives an empty second word and falls to the
	/// help text, as does an empty line. Every command, known or not, ends by printing the screen.
	/// </summary>
	public static void Command (string line) {
		MyGameManager game = MyGameManager.myGameManager;
		MyGUIManager gui = MyGUIManager.myGuiManager;
		string[] words = line.Split (' ');
		switch (words[0]) {
		case "start": Click (gui.btnStart, gui.panelStart); break;
		case "pause": Click (gui.btnPause, gui.panelGame); break;
		case "continue": Click (gui.btnContinue, gui.panelPause); break;
		case "again": Click (gui.btnPlayAgain, gui.panelGameOver); break;
		case "kick": game.PlayKik (); break;
		case "goal": game.PlayGol (); break;
		// "score 3" calls AddScores(3). "score", "score x" or "score 3 4" fail this guard and
		// print the help.
		case "score" when words.Length == 2 && int.TryParse (words[1], out int n): game.AddScores (n); break;
		case "miss": game.Miss (); break;
		default: Console.WriteLine ("Commands: start, pause, continue, again, kick, goal, score N, miss"); break;
		}
		Show ();
	}

	/// <summary>Clicks the button only when it and its panel are on screen, as Unity delivers no other click.</summary>
	static void Click (Button button, GameObject panel) {
		if (button.gameObject.activeSelf && panel.activeSelf) {
			button.onClick.Invoke ();
		} else {
			Console.WriteLine (button.name + " is not on screen");
		}
	}

	/// <summary>
	/// Only active panels are listed, and empty labels are dropped. FindObjectOfType sees only
	/// active objects, so "hidden" means the wall or goalkeeper is inactive or destroyed.
	/// </summary>
	static void Show () {
		MyGUIManager gui = MyGUIManager.myGuiManager;
		GameObject[] panels = { gui.panelStart, gui.panelGame, gui.panelPause, gui.panelGameOver };
		Text[] labels = { gui.labelScores, gui.labelBalls, gui.labelBestScores, gui.labelTotalScores };
		Console.WriteLine ("Screen: " + string.Join (", ", panels.Where (p => p.activeSelf).Select (p => p.name))
			+ " | " + string.Join (" | ", labels.Select (l => l.text).Where (t => t != ""))
			+ " | wall " + Shown (GameObject.FindObjectOfType<Wall> ())
			+ " | goalkeeper " + Shown (GameObject.FindObjectOfType<GoalKeeper> ())
			+ " | timeScale " + Time.timeScale);
	}

	static string Shown (Component c) {
		// This uses Object's conversion to bool, which is false for null or destroyed objects.
		return c ? "shown" : "hidden";
	}
}
