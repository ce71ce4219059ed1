using UnityEngine;

public class unlocked_scr : MonoBehaviour {

    public GameObject title;
    public GameObject sub;
    public GameObject back;
    public GameObject gameComplete;

	// Use this for initialization
	void Start () {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");

        transform.Find("TrackComplete").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
        // An "Unlocked" value of 5 shows the game-complete screen instead of the usual title,
        // subtitle and back button.
        if (PlayerPrefs.GetInt("Unlocked") == 5) //final unlock
        {
            title.SetActive(false);
            sub.SetActive(false);
            back.SetActive(false);
            gameComplete.SetActive(true);
            GetComponent<Camera>().backgroundColor = Color.black;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (PlayerPrefs.GetInt("Unlocked") != 5)
        {
            if (Input_scr.UIForward()) //if button near right arrow touched- start next level
            {
                // Both buttons raise the saved difficulty by one before going back to level
                // select.
                PlayerPrefs.SetInt("Diffi", PlayerPrefs.GetInt("Diffi") + 1);
                Application.LoadLevel("LevelSelect");
            }
            if (Input_scr.UIBackwardsDown()) //if button near left arrow touched- back to level select
            {
                PlayerPrefs.SetInt("Diffi", PlayerPrefs.GetInt("Diffi") + 1);
                Application.LoadLevel("LevelSelect");
            }
        }
        else
        {
            // Once the game is complete, the difficulty is never raised again.
            if (Input_scr.UIForward() || Input_scr.UIBackwardsDown()) //if either button touched after game complete- go to level select
            {
                Application.LoadLevel("LevelSelect");
            }
        }
	}
}
