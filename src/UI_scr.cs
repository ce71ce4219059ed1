/*
 * Manages the in-level pause menu and the music. Start finds the Game Over and Pause objects,
 * hides both, and plays a clip from MainMenu_scr chosen by difficulty, starting at a random point.
 * Update toggles the static paused flag on back input unless the game-over screen is up, moves the
 * two-entry selection and acts on confirm. UpdateMenu then shows or hides the menu and slides the
 * highlight. paused, gameOver and gOScreen are static so other scripts can read them.
 */
using UnityEngine;

public class UI_scr : MonoBehaviour 
{
	public static bool paused;
	
	public static bool gameOver;
	
	public static GameObject gOScreen;
	
	AudioSource musicTrack;
	
	GameObject pauseMenu;
	
	GameObject txtSel;
	
	int pauseMenuPos = 1;
	
	/// <summary>
	/// Starts at 15, so the first held Left or Right waits until it runs out, unless a fresh press
	/// resets it.
	/// </summary>
	int count = 15;
	
	void Start()
	{
		gameOver = false;
	
		gOScreen = GameObject.Find("Game Over");
		
		pauseMenu = GameObject.Find("Pause");
		pauseMenu.SetActive(false);
		
		txtSel = pauseMenu.transform.FindChild("txtPause").gameObject;
		
		gOScreen.SetActive(false);
		
		musicTrack = GetComponents<AudioSource>()[0];
		musicTrack.volume = PlayerPrefs.GetFloat("musicVol")*0.8f;
		// With Diffi 1, the clip already on the AudioSource is kept.
		if(PlayerPrefs.GetInt("Diffi") == 2)
		{
			musicTrack.clip = MainMenu_scr.musicTrack1;
		}
		if(PlayerPrefs.GetInt("Diffi") == 3)
		{
			musicTrack.clip = MainMenu_scr.musicTrack2;
		}
		if(PlayerPrefs.GetInt("Diffi") == 4)
		{
			musicTrack.clip = MainMenu_scr.musicTrack3;
		}
		
		musicTrack.loop = true;
		// Starts between 10% and 70% into the clip; a factor of 0.5 on a 120 s clip starts 60 s
		// in.
		musicTrack.time = Random.Range(0.1f, 0.7f)*musicTrack.clip.length;
		musicTrack.Play();
	}

	void Update()
	{
		
		// Whatever activates gOScreen, this stops the music and sets gameOver on every frame the
		// screen stays up.
		if(gOScreen.activeSelf)
		{
			musicTrack.Stop();
			gameOver = true;
		}
		
		if(Input_scr.UIBackwardsDown()&&!gOScreen.activeSelf)
		{
			if(paused)
			{
				paused = false;
			}
			
			else
			{
				paused = true;
			}
		}
		
		if(paused)
		{
			// Uses the same press-then-repeat scheme as the settings screen: a fresh press moves
			// at once, and holding repeats once count runs down from 20.
			if(Input_scr.LeftDown()||Input_scr.RightDown()||Input_scr.TouchDown())
			{
				count = -1;
			}
			
			if(count < 0)
			{
				count = 20;
				if(Input_scr.Left()&&pauseMenuPos > 1)
				{
					pauseMenuPos--;
					pauseMenu.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
					pauseMenu.GetComponent<AudioSource>().Play();
				}	
				if(Input_scr.Right()&&pauseMenuPos < 2)
				{
					pauseMenuPos++;
					pauseMenu.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
					pauseMenu.GetComponent<AudioSource>().Play();
				}
			}
			
			else
			{
				count--;
			}
			
			if(Input_scr.UIForwardDown())
			{
				if(pauseMenuPos == 1)
				{
					paused = false;
				}
				
				if(pauseMenuPos == 2)
				{
					paused = false;
					// paused is static and outlives the scene, so it is cleared before loading;
					// otherwise the next scene would open paused.
					Application.LoadLevel("LevelSelect");
				}
			}
		}
		
		UpdateMenu();
	}
	
	void UpdateMenu()
	{
		if(paused)
		{
			pauseMenu.SetActive(true);
		}
		
		if(!paused)
		{
			pauseMenu.SetActive(false);
		}
		
		if(pauseMenuPos == 1)
		{
			txtSel.transform.localPosition = Vector3.Lerp(txtSel.transform.localPosition, new Vector3(0f, -4.5f, 1f), 0.3f);
		}
		
		if(pauseMenuPos == 2)
		{
			txtSel.transform.localPosition = Vector3.Lerp(txtSel.transform.localPosition, new Vector3(-9f, -4.5f, 1f), 0.3f);
		}
	}

}
