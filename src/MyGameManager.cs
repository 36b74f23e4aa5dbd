/*
 * Keeps the score and remaining balls, plays kick and goal sounds, and ends the game, acting as a
 * singleton reached through a static field. Awake initializes ads before Start loads them. Start
 * either goes straight into play after a replay or hides the wall until the start button calls
 * CReturn.
 */
using System.Collections.Generic;
using UnityEngine;

using DG.Tweening;

using UnityEngine.SceneManagement;

public class MyGameManager : MonoBehaviour {
	public static MyGameManager myGameManager;

	public static bool startGame = false;

	public int score = 0;
	public int balls = 5;
	
	GameObject wall;
	Vector3 aaaGameObject;
	AudioSource aSource;

	public List<AudioClip> kikList;
	public AudioClip golAudioClip;
	[Range (0, 1)]
	public float kikVolume = 1;
	[Range (0, 1)]
	public float golVolume = 1;
	
	Vector3 cameraPosition;
	Quaternion cameraRotation;

	void Awake () {
		Application.targetFrameRate = 60;

		myGameManager = this;

		aSource = gameObject.AddComponent<AudioSource> ();

		MyAdmobScript.InitAds();
	}


	void Start () {
		score = 0;
		MyGUIManager.myGuiManager.SetScores (score);
		MyGUIManager.myGuiManager.SetBalls (balls);
		if (startGame) {
			MyGUIManager.myGuiManager.SetSC ();
		} else {
			// On a fresh launch the wall stays hidden behind the start panel until CReturn
			// reactivates it.
			wall = FindObjectOfType<Wall> ().gameObject;
			wall.SetActive (false);
			
			cameraPosition = Camera.main.transform.localPosition;
			cameraRotation = Camera.main.transform.localRotation;
		}


		MyAdmobScript.LoadAd();
	}

	public void CReturn () {
		if (!startGame) {
			if (!wall) {
				wall = FindObjectOfType<Wall> ().gameObject;
			}
			wall.SetActive (true);
		}
	}

	public void PlayKik () {
		// Integer Random.Range excludes its upper bound, so any index from 0 to Count-1 can be
		// picked.
		aSource.PlayOneShot (kikList[Random.Range (0,kikList.Count)], kikVolume);
	}

	public void PlayGol () {
		aSource.PlayOneShot (golAudioClip, golVolume);
	}


	public void AddScores (int points) {
		score = score + points;
		MyGUIManager.myGuiManager.SetScores (score);
	}

	public void Miss () {
		balls = balls - 1;
		MyGUIManager.myGuiManager.SetBalls (balls);
		if (balls <= 0) {
			GameOver ();
		}
	}

	public void GameOver () {
		
		MyAdmobScript.ShowAd();
		
		FindObjectOfType<Wall> ().gameObject.SetActive (false);
		FindObjectOfType<GoalKeeper> ().gameObject.SetActive (false);
		// Best score lives under key "s": a stored 12 with a score of 8 keeps 12, and a score of
		// 15 stores 15.
		int s = PlayerPrefs.GetInt ("s", 0);
		if (s < score) {
			s = score;
		}
		PlayerPrefs.SetInt ("s", s);
		MyGUIManager.myGuiManager.SetEndScores (s, score);
	}
}
