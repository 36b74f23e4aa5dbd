/*
 * Drives the game through Program.Command and checks printed screens, sounds, ads and the saved
 * best score. The constructor resets the static state that outlives a load (startGame, the best
 * score under "s", timeScale), redirects Console, then reloads the scene, so each test starts at
 * the start panel. Run clears captured output first, so it returns only what its commands printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so these must not run in parallel.
public class GameTests {
	/// <summary>
	/// LaunchShowsStartPanelAndLoadsAds reads this whole, since it calls no Run.
	/// </summary>
	StringWriter output = new StringWriter ();
	MyGUIManager gui => MyGUIManager.myGuiManager;

	public GameTests () {
		MyGameManager.startGame = false;
		PlayerPrefs.SetInt ("s", 0);
		// Pausing leaves timeScale at 0.001, so it is put back to 1.
		Time.timeScale = 1;
		Console.SetOut (output);
		Program.Load ();
	}

	string Run (params string[] commands) {
		output.GetStringBuilder ().Clear ();
		foreach (string c in commands) {
			Program.Command (c);
		}
		return output.ToString ();
	}

	[Fact]
	public void LaunchShowsStartPanelAndLoadsAds () {
		Assert.EndsWith ("ready to be used.\nBanner ad loaded\nNonRewardedAds loaded\nScreen: start panel | Scores: 0 | Balls: 5 | wall hidden | goalkeeper shown | timeScale 1\n", output.ToString ());
	}

	[Fact]
	public void StartButtonBeginsPlay () {
		Assert.Equal ("Sound: click at volume 1\nScreen: game panel | Scores: 0 | Balls: 5 | wall shown | goalkeeper shown | timeScale 1\n", Run ("start"));
	}

	[Fact]
	public void ScoresAddUp () {
		Run ("start", "score 3", "score 2");
		Assert.Equal ("Scores: 5", gui.labelScores.text);
	}

	[Fact]
	public void SoundsPlayAtTheirVolumes () {
		MyGameManager.myGameManager.kikVolume = 0.5f;
		MyGameManager.myGameManager.golVolume = 0.25f;
		// The kick clip is chosen from two, so the pattern accepts either; the middle line is the
		// screen printed after "kick".
		Assert.Matches ("^Sound: kick[12] at volume 0.5\n.*\nSound: goal at volume 0.25\n", Run ("kick", "goal"));
	}

	[Fact]
	public void FifthMissEndsTheRound () {
		// Four misses leave 1 of 5 balls; the fifth switches to the game over panel.
		Assert.Contains ("game panel | Scores: 0 | Balls: 1", Run ("start", "miss", "miss", "miss", "miss"));
		Assert.Contains ("game over panel", Run ("miss"));
	}

	[Fact]
	public void GameOverShowsAdAndKeepsTheBestScore () {
		// A stored best of 7 beats this round's 4 and stays shown; the next round's 9 replaces it.
		PlayerPrefs.SetInt ("s", 7);
		string shown = Run ("start", "score 4", "miss", "miss", "miss", "miss", "miss");
		Assert.Contains ("Ad: full-screen ad shown\nNon Rewarded Ads closed\nSound paused: GUIManager\nSound: game over at volume 1\n"
			+ "Screen: game over panel | Scores: 4 | Balls: 0 | Best Scores: 7 | Scores: 4 | wall hidden | goalkeeper hidden", shown);
		Run ("again", "score 9", "miss", "miss", "miss", "miss", "miss");
		Assert.Equal (9, PlayerPrefs.GetInt ("s", 0));
		Assert.Equal ("Best Scores: 9", gui.labelBestScores.text);
	}

	[Fact]
	public void PauseStopsTimeAndSounds () {
		// Both sources have played (the click and the kick), so pausing prints both as paused.
		Assert.Contains ("Ad: banner shown\nBanner\nSound paused: GameManager\nSound paused: GUIManager\nSound: click at volume 1\n"
			+ "Screen: game panel, pause panel | Scores: 0 | Balls: 5 | wall shown | goalkeeper shown | timeScale 0.001", Run ("start", "kick", "pause"));
		Assert.False (gui.btnPause.gameObject.activeSelf);
	}

	[Fact]
	public void ContinueResumesOnlyTheSoundsPausePaused () {
		Assert.EndsWith ("Ad: banner hidden\nSound: click at volume 1\nSound resumed: GameManager\nScreen: game panel | Scores: 0 | Balls: 5 | wall shown | goalkeeper shown | timeScale 1\n",
			Run ("start", "kick", "pause", "continue"));
		Assert.True (gui.btnPause.gameObject.activeSelf);
		AudioSource kick = GameObject.FindObjectsOfType<AudioSource> ().First (a => a.name == "GameManager");
		Run ("kick");
		// The kick source is paused outside the game before "pause", so "continue" must leave it
		// alone. The stub's UnPause by itself would resume it, since its paused flag is set.
		kick.Pause ();
		Run ("pause", "continue");
		Assert.False (kick.isPlaying);
	}

	[Fact]
	public void PlayAgainBeginsANewRoundAtOnce () {
		// The misses still count while paused; "again" then shows a fresh round with timeScale
		// back at 1 and no "start".
		Assert.EndsWith ("Screen: game panel | Scores: 0 | Balls: 5 | wall shown | goalkeeper shown | timeScale 1\n",
			Run ("start", "score 3", "pause", "miss", "miss", "miss", "miss", "miss", "again"));
	}
}
