/*
 * Shows the stored best score for the difficulty saved under "Diffi" and keeps that record up to
 * date as the player's multiplier grows. Start copies the best from before the run, so Update can
 * compare the live multiplier against it even after the stored value has been overwritten. Once
 * the run beats it, flash plays a sound once and recolours, enlarges and moves the text every few
 * frames.
 */
using UnityEngine;

public class Best_scr : MonoBehaviour {

	private Player_scr playerScr;

	/// <summary>
	/// Frame countdown for flash. It recolours when the countdown drops below zero: the first time
	/// on the fifth call, then every fourth call.
	/// </summary>
	private int flashCount = 3;
	private int best;
	private bool SFXplayed;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");

		playerScr = GameObject.FindWithTag("Player").GetComponent<Player_scr>();

		if (PlayerPrefs.GetInt("Diffi") == 2) {
			best = PlayerPrefs.GetInt("BestEasy"); 
		} else if (PlayerPrefs.GetInt("Diffi") == 3) {
			best = PlayerPrefs.GetInt("BestUltra"); 
		} else if (PlayerPrefs.GetInt("Diffi") == 4) {
			best = PlayerPrefs.GetInt("BestYOLO"); 
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (PlayerPrefs.GetInt("Diffi") == 2) {
			// A zero best means there is no earlier record, so a first run shows no label and no
			// congratulation.
			if (best != 0) {
				GetComponent<TextMesh>().text = "Best : " + PlayerPrefs.GetInt("BestEasy").ToString();
				if (playerScr.multiplier > best) {
					//Congratz
					flash();
					GetComponent<TextMesh>().text = "New Record!!!";
				}
			}
			// The record is saved whenever the multiplier passes the stored value, so it is
			// written during the run rather than at its end.
			if (playerScr.multiplier > PlayerPrefs.GetInt("BestEasy")) {
				PlayerPrefs.SetInt("BestEasy" , playerScr.multiplier);
				PlayerPrefs.Save();
			}

		} else if (PlayerPrefs.GetInt("Diffi") == 3) {
			if (best != 0) {
				GetComponent<TextMesh>().text = "Best : " + PlayerPrefs.GetInt("BestUltra").ToString();
				if (playerScr.multiplier > best) {
					//Congratz
					flash();
					GetComponent<TextMesh>().text = "New Record!!!";
				}
			}
			if (playerScr.multiplier > PlayerPrefs.GetInt("BestUltra")) {
				PlayerPrefs.SetInt("BestUltra" , playerScr.multiplier);
				PlayerPrefs.Save();
			}
		} else if (PlayerPrefs.GetInt("Diffi") == 4) {
			if (best != 0) {
				GetComponent<TextMesh>().text = "Best : " + PlayerPrefs.GetInt("BestYOLO").ToString();
				if (playerScr.multiplier > best) {
					//Congratz
					flash();
					GetComponent<TextMesh>().text = "New Record!!!";
				}
			}
			if (playerScr.multiplier > PlayerPrefs.GetInt("BestYOLO")) {
				PlayerPrefs.SetInt("BestYOLO" , playerScr.multiplier);
				PlayerPrefs.Save();
			}
		}
	}

	void flash() {
		if (!SFXplayed) {
			SFXplayed = true;
			GetComponent<AudioSource>().Play(); //Sound
		}

		if (flashCount < 0) {
			flashCount = 3;
			GetComponent<TextMesh>().color = new Color( Random.Range(0f , 1f) , Random.Range(0f , 1f) , Random.Range(0f , 1f) , 1f);
			transform.Find("BackBlock").localScale = new Vector3( 1.8f , transform.Find("BackBlock").localScale.y , 1f);
			transform.localPosition = new Vector3( -17.16f , 8.5f , 3f);
			transform.localScale = new Vector3( 1.5f , 1.5f , 1.5f);
		}
		flashCount--;
	}
}
