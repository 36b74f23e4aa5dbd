/*
 * Drives the menu panels and buttons and plays UI sounds as a scene-wide singleton that the game
 * manager calls to update labels and open the game-over screen. Listeners are wired once in Awake.
 * Pausing and game over record which audio sources are playing and pause them, and Continue
 * resumes that recorded list. Play again reloads the scene with a static flag set so the new scene
 * skips the start panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MyGUIManager : MonoBehaviour {
	public static MyGUIManager myGuiManager;

	public GameObject panelStart;
	public GameObject panelGame;
	public GameObject panelPause;
	public GameObject panelGameOver;

	public Button btnStart;
	public Button btnPause;
	public Button btnContinue;
	public Button btnPlayAgain;

	public Text labelScores;
	public Text labelBalls;

	public Text labelBestScores;
	public Text labelTotalScores;

	public AudioClip btnSound;
	public AudioClip goSound;

	AudioSource audioSource;

	private List<AudioSource> pausedSources;
	
	void Awake () {
		myGuiManager = this;
		audioSource = gameObject.AddComponent<AudioSource> ();
		BtnInit ();
	}


	public void BtnInit () {
		btnStart.onClick.AddListener (delegate {
			audioSource.PlayOneShot (btnSound);
			SetSC ();
		});
		btnPause.onClick.AddListener (delegate {

			MyAdmobScript.ShowBanner();

			// Nearly freezes scaled time; Continue restores it to 1.
			Time.timeScale = 0.001f;
			panelPause.SetActive (true);
			btnPause.gameObject.SetActive (false);
			pausedSources = new List<AudioSource> ();
			// The click sound plays after this loop, so it is not captured and paused.
			foreach (AudioSource a in FindObjectsOfType<AudioSource>()) {
				if (a.isPlaying) {
					pausedSources.Add (a);
					a.Pause ();
				}

			}
			audioSource.PlayOneShot (btnSound);
		});
		btnContinue.onClick.AddListener (delegate {

			MyAdmobScript.HideBanner();
			
			audioSource.PlayOneShot (btnSound);
			Time.timeScale = 1;
			panelPause.SetActive (false);
			btnPause.gameObject.SetActive (true);
			// Relies on the list built when pausing; the check skips sources destroyed since then.
			foreach (AudioSource a in pausedSources) {
				if (a) {
					a.UnPause ();
				}
			}
		});
		btnPlayAgain.onClick.AddListener (delegate {
			audioSource.PlayOneShot (btnSound);
			// The static flag outlives the scene reload, so the next Start goes straight into
			// play.
			MyGameManager.startGame = true;
			Time.timeScale = 1;
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		});
	}

	public void SetSC () {
		MyGameManager.myGameManager.CReturn ();
		panelStart.SetActive (false);
		panelGame.SetActive (true);
		MyGameManager.myGameManager.AddScores (0);
	}

	public void SetScores (int scores) {
		labelScores.text = FormatScores(scores);
	}

	public void SetBalls (int balls) {
		labelBalls.text = "Balls: " + balls;
	}

	public void SetEndScores (int b, int t) {
		pausedSources = new List<AudioSource> ();
		foreach (AudioSource a in FindObjectsOfType<AudioSource>()) {
			if (a.isPlaying) {
				pausedSources.Add (a);
				a.Pause ();
			}
		}
		// Played after the pause loop so the game-over sound itself is not paused.
		audioSource.PlayOneShot (goSound);
		panelGame.SetActive (false);
		panelGameOver.SetActive (true);
		labelBestScores.text = "Best Scores: " + b;
		labelTotalScores.text = "Scores: " + t;
	}

	public string FormatScores(float scores)
    {
			return "Scores: " + scores;
		
    }
}
