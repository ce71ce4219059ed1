/*
 * Sets its audio volume from the saved sound-effect setting at start.
 */
using UnityEngine;

public class GameOver_scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
