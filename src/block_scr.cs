/*
 * Animates one block from the music loudness in blockColor_scr.packagedInfo while enabled and not
 * paused. Start seeds Random from the position, picks a grey tone, and chooses one of three
 * behaviours: swelling in scale, rotating, or sliding along x. Blocks start disabled, and
 * cameraFollow_scr enables them while they overlap its trigger. DestroyMe hides the block, spawns
 * the split effect and removes the object one second later.
 */
using UnityEngine;

public class block_scr : MonoBehaviour 
{
	AudioSource musicTrack;
	
	public float minValue = 1f;
	
	public float amplitude = 0.1f;
	
	public float lerpSpeed = 0.2f;
	
	float randomAmplitude = 1f;
	
	Vector3 startScale;
	Vector3 startAngle;
	Vector3 startPos;
	
	int blockType = 1;
	
	int dir;
	
	Color colorOk;
	
	public GameObject split;
	
	void Start()
	{
		// The seed is global to Random and comes from a rounded product, so positions (2,3) and
		// (3,2) both give 6 and the same choices.
		Random.seed = Mathf.RoundToInt(transform.position.x*transform.position.y);
		
		// Starts disabled so Update is skipped until the camera's trigger enables it.
		enabled = false;
		
		startScale = transform.localScale;
		startAngle = transform.localEulerAngles;
		startPos = transform.localPosition;
		
		randomAmplitude = Random.Range(1f, 3f);
		
		float clr = Random.Range(0.6f, 1f);
		colorOk = new Color(clr, clr, clr, 1f);
		
		GetComponent<SpriteRenderer>().color = colorOk;
		
		// Rolls of 71 to 99 choose rotation. The next roll, from level 2 on, can override that
		// with sliding in 16% of cases and rerolls dir.
		if(Random.Range(0, 100) > 70)
		{
			blockType = 2;
			if(Random.Range(0, 100) > 50)
			{
				dir = 1;
			}
			
			else
			{
				dir = -1;
			}
		}
		if(Random.Range(0, 100) > 83 && levelManager_scr.level > 1)
		{
			blockType = 3;
			
			if(Random.Range(0, 100) > 50)
			{
				dir = 1;
			}
			
			else
			{
				dir = -1;
			}
		}
		
		if(PlayerPrefs.GetInt("Diffi") == 4)
		{
			GetComponent<SpriteRenderer>().color = new Color( Random.Range(0f, 1f),  Random.Range(0f, 1f),  Random.Range(0f, 1f) );
		}
	}

	void Update()
	{
		if(!UI_scr.paused)
		{
			float value = blockColor_scr.packagedInfo;
		
			if(blockType == 1)
			{
				// Each axis swells by the same amount from its start, so a rectangular block stays rectangular.
				transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(value*amplitude+startScale.x, value*amplitude+startScale.y, value*amplitude+startScale.z), lerpSpeed);
			}
			
			else if(blockType == 2)
			{
				// Rotation is set directly, not eased; value 2, amplitude 0.1 and randomAmplitude
				// 2 give 0.4 times Rad2Deg, about 23 degrees past the start angle.
				transform.localEulerAngles = new Vector3(startAngle.x, startAngle.y, 
					value*amplitude*dir*Mathf.Rad2Deg*randomAmplitude+startAngle.z);
			}
			
			else if(blockType == 3)
			{
				// Eases only along x, at 0.3 of lerpSpeed, toward an offset of
				// value*randomAmplitude*0.02 in the direction of dir.
				transform.localPosition = Vector3.Lerp(transform.localPosition, 
					new Vector3(startPos.x+dir*value*randomAmplitude*0.02f, startPos.y, startPos.z), lerpSpeed*0.3f);
			}
		}
	}
	
	public void DestroyMe()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<Screenshake_scr>().Shake(0.4f*Random.Range(1f, 2f), 5);
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider2D>().enabled = false;
		
		GameObject gO = Instantiate(split, transform.position, Quaternion.identity) as GameObject;
		// The trail is placed at the player and re-parented to it, so it moves with the player
		// rather than staying at the split.
		gO.transform.Find("BlockTrail").position = GameObject.FindWithTag("Player").transform.position;
		gO.transform.Find("BlockTrail").GetComponent<ParticleSystem>().startColor = GetComponent<SpriteRenderer>().color;
		gO.transform.Find("BlockTrail").parent = GameObject.FindWithTag("Player").transform;
		gO.GetComponent<ParticleSystem>().startColor = GetComponent<SpriteRenderer>().color;
		
		// Renderer and collider are already off, so for this second the block is invisible and
		// cannot be hit.
		Invoke("DestroyFinal", 1f);
	}
	
	public void DestroyFinal()
	{
		Destroy(this.gameObject);
	}
}
