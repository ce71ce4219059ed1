/*
 * Runs a three-row settings screen for music volume, sound-effect volume and a data-reset toggle,
 * with all values stored through PlayerPrefs. Each frame, Update reads Input_scr, changes the
 * selected row's value and steps menuPos with a hold-to-repeat delay. UpdateMenu then refreshes
 * that row's text and sets supPos, and the object eases toward supPos. Back input loads the Menu
 * scene. Confirming on row 3 while it shows Yes rewrites the progress keys and also loads Menu.
 */
using UnityEngine;

public class Settings_scr : MonoBehaviour 
{
	public AudioClip selSound;
	
	GameObject hint;
	
	/// <summary>
	/// Selected row. Input in Update keeps it between 1 and 3, although UpdateMenu also has heights
	/// for 4 and 5.
	/// </summary>
	int menuPos = 1;
	
	/// <summary>
	/// Whether the reset row shows Yes. Moving the selection clears it, so a reset needs the toggle
	/// and then the confirm without leaving row 3.
	/// </summary>
	bool resetData;
	
	Vector3 supPos;
	
	/// <summary>
	/// Frames left before a held Up or Down moves the selection again.
	/// </summary>
	int count;
	
	void Start()
	{
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
		
		hint = GameObject.Find("hint");
		hint.SetActive(false);
		
		// Shows stored volumes as whole percentages, so 0.46 becomes 46%.
		transform.Find("txtMusicVolV").GetComponent<TextMesh>().text = Mathf.RoundToInt(PlayerPrefs.GetFloat("musicVol")*100).ToString() + "%";
		transform.Find("txtSFXVolV").GetComponent<TextMesh>().text = Mathf.RoundToInt(PlayerPrefs.GetFloat("sfxVol")*100).ToString() + "%";
	}

	void Update()
	{
		if(Input_scr.UIBackwardsDown())
		{
			Application.LoadLevel("Menu");
		}
		
		if(menuPos == 1)
		{
			// Held Left or Right steps the volume by 0.02 every frame. The bound is tested before
			// the step, so from 0.03 the value drops to 0.01 and then stops.
			if(Input_scr.Left() && PlayerPrefs.GetFloat("musicVol") > 0.02f)
			{
				PlayerPrefs.SetFloat("musicVol", PlayerPrefs.GetFloat("musicVol")-0.02f);
			}
			if(Input_scr.Right() && PlayerPrefs.GetFloat("musicVol") < 1f)
			{
				PlayerPrefs.SetFloat("musicVol", PlayerPrefs.GetFloat("musicVol")+0.02f);
			}
			hint.SetActive(false);
		}
		
		if(menuPos == 2)
		{
			if(Input_scr.Left() && PlayerPrefs.GetFloat("sfxVol") > 0.02f)
			{
				PlayerPrefs.SetFloat("sfxVol", PlayerPrefs.GetFloat("sfxVol")-0.02f);
			}
			if(Input_scr.Right() && PlayerPrefs.GetFloat("sfxVol") < 1f)
			{
				PlayerPrefs.SetFloat("sfxVol", PlayerPrefs.GetFloat("sfxVol")+0.02f);
			}
			hint.SetActive(false);
		}
		
		if(menuPos == 3)
		{
			hint.SetActive(true);
			// Only the press frame counts, so each press flips No and Yes once.
			if(Input_scr.LeftDown() || Input_scr.RightDown())
			{
				if(!resetData)
				{
					resetData = true;
				}
				
				else
				{
					resetData = false;
				}
			}
		}
		
		if(Input_scr.UIForwardDown()&&menuPos == 3&&resetData)
		{
			PlayerPrefs.SetInt("Diffi", 1);
			PlayerPrefs.SetInt("Unlocked", 1);
			PlayerPrefs.SetInt("BestEasy", 0);
			PlayerPrefs.SetInt("BestUltra", 0);
			PlayerPrefs.SetInt("BestYOLO", 0);
			PlayerPrefs.SetInt("DeathCount", 0);
			resetData = false;
			Application.LoadLevel("Menu");
		}
		
		// A fresh press forces count below zero so the move happens at once. While the key is
		// held, count runs from 20 past zero, so repeats come about every 22 frames.
		if(Input_scr.DownDown() || Input_scr.UpDown())
		{
			count = -1;
		}
		
		if(count < 0)
		{
			count = 20;
			if(Input_scr.Up()&&menuPos > 1)
			{
				resetData = false;
				GetComponent<AudioSource>().clip = selSound;
				GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
				GetComponent<AudioSource>().Play();
				menuPos--;
			}	
			if(Input_scr.Down()&&menuPos < 3)
			{
				resetData = false;
				GetComponent<AudioSource>().clip = selSound;
				GetComponent<AudioSource>().Play();
				menuPos++;
			}
		}
		else
		{
			count--;
		}
		
		UpdateMenu();
		
		// Each frame covers 40% of the remaining gap to supPos, so the list slides to the height
		// chosen for the selected row.
		transform.position = Vector3.Lerp(transform.position, supPos, 0.4f);
	}
	
	void UpdateMenu()
	{
		if(menuPos == 1)
		{
			// x and z are copied from the current position, so only y is driven toward the row's
			// height.
			supPos = new Vector3(transform.position.x, -1f, transform.position.z);
			transform.Find("txtMusicVolV").GetComponent<TextMesh>().text = Mathf.RoundToInt(PlayerPrefs.GetFloat("musicVol")*100).ToString() + "%";
		}
		
		if(menuPos == 2)
		{
			supPos = new Vector3(transform.position.x, 0.4f, transform.position.z);
			transform.Find("txtSFXVolV").GetComponent<TextMesh>().text = Mathf.RoundToInt(PlayerPrefs.GetFloat("sfxVol")*100).ToString() + "%";
		}
		
		if(menuPos == 3)
		{
			supPos = new Vector3(transform.position.x, 1.8f, transform.position.z);
			if(!resetData)
			{
				transform.Find("txtResetV").GetComponent<TextMesh>().text = "No";
				transform.Find("txtResetV").GetComponent<TextMesh>().color = Color.white;
			}
			
			else
			{
				transform.Find("txtResetV").GetComponent<TextMesh>().text = "Yes";
				transform.Find("txtResetV").GetComponent<TextMesh>().color = Color.red;
			}
		}
		
		if(menuPos == 4)
		{
			supPos = new Vector3(transform.position.x, 3.2f, transform.position.z);
		}
		
		if(menuPos == 5)
		{
			supPos = new Vector3(transform.position.x, 4.4f, transform.position.z);
		}
	}
}
