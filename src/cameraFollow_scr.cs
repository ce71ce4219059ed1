/*
 * Follows the player and styles the camera. Each frame it eases toward the player plus a lead
 * along the player's movement, and it zooms out while Player_scr.rageActive is set. It cycles the
 * background through colors on the same interval scheme as blockColor_scr. On Diffi 3 and above it
 * spins the view, with a random jump and a new spin speed whenever levelManager_scr.level changes
 * while above 1. Its trigger enables block_scr on Solid objects it overlaps and disables it when
 * they leave.
 */
using UnityEngine;
using System.Collections.Generic;

public class cameraFollow_scr : MonoBehaviour 
{
	public float lerpSpeed;
	
	GameObject player;
	
	/// <summary>
	/// The lead offset is smoothed twice: deltaPlayer eases toward the move direction and
	/// deltaFinal eases toward deltaPlayer, which softens sudden turns.
	/// </summary>
	Vector3 deltaPlayer = new Vector3(0f, 0f, 0f);
	Vector3 deltaFinal = new Vector3(0f, 0f, 0f);
	
	float rotateSpeed = 0.3f;
	
	public int interval;
	
	public float colourLerpSpeed;
	
	public List<Color> colors;
	int currColorPos;
	int count;
	int count2;
	bool run;
	
	/// <summary>
	/// Level seen on the previous frame, so a level change is handled once.
	/// </summary>
	int levelBuff;
	
	/// <summary>
	/// Target z angle for the camera. It grows by rotateSpeed each frame and jumps when the level
	/// changes.
	/// </summary>
	Vector3 spinDelta;
	
	void Start()
	{
		player = GameObject.FindWithTag("Player");

		GetComponent<Camera>().backgroundColor = colors[0];
		
		if(PlayerPrefs.GetInt("Diffi") >= 3)
		{
			if(Random.Range(0, 100) > 50)
			{
				rotateSpeed = -Mathf.Abs(rotateSpeed);
			}
			
			else
			{
				rotateSpeed = Mathf.Abs(rotateSpeed);
			}
		}
		
		GetComponent<Camera>().backgroundColor = colors[0];
	}

	void Update()
	{
		if(PlayerPrefs.GetInt("Diffi") >= 3)
		{
			spinDelta += new Vector3(0f, 0f, rotateSpeed);
		}
		// Runs on one frame per level change, because levelBuff is updated just after this block.
		if(PlayerPrefs.GetInt("Diffi") >= 3 && levelBuff != levelManager_scr.level && levelManager_scr.level > 1)
		{
			// A roll of 81 to 99, 19% of changes, jumps 120 to 239 degrees; otherwise the jump is
			// 40 to 299 degrees, in either direction.
			if(Random.Range(0, 100) > 80)
			{
				if(Random.Range(0, 100) > 50)
				{
					spinDelta = new Vector3(0f, 0f, spinDelta.z+Random.Range(120, 240));
				}
				else
				{
					spinDelta = new Vector3(0f, 0f, spinDelta.z-Random.Range(120, 240));
				}
			}
			
			else
			{
				if(Random.Range(0, 100) > 50)
				{
					spinDelta = new Vector3(0f, 0f, spinDelta.z+Random.Range(40, 300));
				}
				else
				{
					spinDelta = new Vector3(0f, 0f, spinDelta.z-Random.Range(40, 300));
				}
			}
			
			// Later checks override earlier ones: level 2 gives 0.5, level 3 gives 0.7, and level
			// 4 and above give 1. A 19% roll then stops the spin, and a coin flip sets its sign.
			if(levelManager_scr.level > 1)
			{
				rotateSpeed = 0.5f;
			}
			
			if(levelManager_scr.level > 2)
			{
				rotateSpeed = 0.7f;
			}
			
			if(levelManager_scr.level > 3)
			{
				rotateSpeed = 1f;
			}
			
			if(Random.Range(0, 100) > 80)
			{
				rotateSpeed = 0f;
			}
			
			if(Random.Range(0, 100) > 50)
			{
				rotateSpeed = -Mathf.Abs(rotateSpeed);
			}
			
			else
			{
				rotateSpeed = Mathf.Abs(rotateSpeed);
			}
		}
		levelBuff = levelManager_scr.level;
		
		// LerpAngle takes the short way round, so even when spinDelta is far past 360 the camera
		// turns 3% of the gap per frame.
		transform.localEulerAngles = new Vector3(0f, 0f, Mathf.LerpAngle(transform.localEulerAngles.z, spinDelta.z, 0.03f));
		
		if(player.GetComponent<Player_scr>().rageActive)
		{
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 16f, 0.035f);
		}
		
		else
		{
			GetComponent<Camera>().orthographicSize = Mathf.Lerp(GetComponent<Camera>().orthographicSize, 10f, 0.035f);
		}
		
		if(count > interval)
		{
			if(!run)
			{
				currColorPos++;
				
				run = true;
				
				count2 = 0;
			}
			
			if(currColorPos > colors.Count-1)
			{
				currColorPos = 0;
			}
			
			if(count2 > interval)
			{
				count = 0;
				
				run = false;
			}
			
			else
			{
				count2++;
			}
		}
		
		else
		{
			count++;
		}
		
		GetComponent<Camera>().backgroundColor = Color.Lerp(GetComponent<Camera>().backgroundColor, colors[currColorPos], colourLerpSpeed);
		
		if(player.GetComponent<Player_scr>().rageActive)
		{
			// normalized gives a lead of fixed length whatever the speed, 7 units in rage and 3
			// otherwise; a zero deltaMovement gives no lead.
			deltaPlayer = Vector3.Lerp(deltaPlayer, player.GetComponent<Player_scr>().deltaMovement.normalized*7f, 0.05f);
		}
		
		else
		{
			deltaPlayer = Vector3.Lerp(deltaPlayer, player.GetComponent<Player_scr>().deltaMovement.normalized*3f, 0.05f);
		}
		deltaFinal = Vector3.Lerp(deltaFinal, deltaPlayer, 0.2f);
		
		transform.position = Vector3.Lerp(transform.position, player.transform.position + deltaFinal, lerpSpeed);
		// z is pinned at -10 after the lerp so following the player never changes the camera's
		// depth.
		transform.position = new Vector3(transform.position.x, transform.position.y, -10f);
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Solid")
		{
			// Solid-tagged objects are expected to carry block_scr.
			col.gameObject.GetComponent<block_scr>().enabled = true;
		}
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if(col.tag == "Solid")
		{
			// Enabling again on every overlap frame keeps a block running for as long as it stays
			// inside the trigger.
			col.gameObject.GetComponent<block_scr>().enabled = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D col)
	{
		if(col.tag == "Solid")
		{
			col.gameObject.GetComponent<block_scr>().enabled = false;
		}
	}
	
	/// <summary>
	/// Same as blockColor_scr.Reset: pushes count past interval so the next Update starts the next
	/// background colour.
	/// </summary>
	public void Reset()
	{
		count = interval+1;
		run = false;
	}
}
