/*
 * Drives the player each frame: it moves forward a fixed amount per frame, turns with Left or
 * Right, and enters rage while both are held. Rage and a short grace period let it smash Solid
 * blocks, which raise multiplier and refill multiCooldown. Game over comes from a Solid hit
 * outside rage and grace, any Blade hit, multiCooldown running out, or Timer_scr.levelTime
 * dropping below zero. A fatal hit with multiplier at least 100 can raise the Unlocked pref and
 * load the Unlocked scene instead. Movement stops while UI_scr.paused is set.
 */
using UnityEngine;

public class Player_scr : MonoBehaviour {
  public float normalSpeed, rageSpeed, turnAcc, turnDec, maxTurnSpeed, minTurnSpeed;
  public bool rageActive;
  public int rageLevels, maxRageLevels;
  public AudioClip boxClip;
  public int score;
  public int multiplier;
  /// <summary>
  /// Frames left before game over; Update subtracts one per frame, each smashed block resets it to
  /// 300, and below 150 the sprite flickers red.
  /// </summary>
  public int multiCooldown = 100;
  float actualSpeed;
  float turnVelocity;
  float angle = 90;
  /// <summary>
  /// Frames in which Solid hits still smash blocks; starting at 10 it covers the first 11 unpaused
  /// frames, and rage resets it to 15.
  /// </summary>
  int rageGrace = 10;
  public Vector3 deltaMovement;
  public GameObject GOScreen;
  GameObject trail;
  GameObject trailBB;
  int colorCount = 0;
  void Start () {
    // Integer Random.Range excludes the upper bound, so the seed is 0 to 99999.
    GlobalData_scr.seed = Random.Range(0, 100000);
    trail = transform.FindChild("trail").gameObject;
    trailBB = transform.FindChild("trailBB").gameObject;
    GOScreen = UI_scr.gOScreen;
    if(PlayerPrefs.GetInt("Diffi") == 3)
    {
      normalSpeed*= 1.5f;
      rageSpeed*= 1.3f;
      maxTurnSpeed*= 1.2f;
      minTurnSpeed*= 1.2f;
      turnAcc*= 1.2f;
      turnDec *= 1.2f;
    }else if(PlayerPrefs.GetInt("Diffi") == 4)
    {
      normalSpeed *= 1.8f;
      rageSpeed *= 1.5f;
      maxTurnSpeed *= 1.5f;
      minTurnSpeed *= 1.5f;
      turnAcc *= 1.5f;
      turnDec *= 1.5f;
    }
  }

  void Update () {
    // While game over is shown, Backwards clears the pause flag and loads LevelSelect; holding
    // Forward reloads the current scene.
    if(GOScreen.activeSelf)
    {
      if(Input_scr.UIBackwardsDown()){
        UI_scr.paused = false;
        Application.LoadLevel( "LevelSelect");
      }else if(Input_scr.UIForward()){
        Application.LoadLevel( Application.loadedLevel );
      }
    }else if(UI_scr.paused == false)
    {
      trail.GetComponent<AudioSource>().pitch = Random.Range(2.3f, 2.7f);
      // Both game-over checks require the screen to be inactive, so it is activated once; the
      // ScoreCounter object is hidden with it.
      if(Timer_scr.levelTime < 0 && !GOScreen.activeSelf)
      {
        multiplier = 0;
        multiCooldown = 0;
        trail.GetComponent<AudioSource>().volume = 0;
        GOScreen.SetActive(true);
        GameObject.Find("ScoreCounter").SetActive(false);
      }
      if(multiCooldown <= 0 && !GOScreen.activeSelf)
      {
        multiplier = 0;
        multiCooldown = 0;
        GOScreen.SetActive(true);
        GameObject.Find("ScoreCounter").SetActive(false);
      } else{
        multiCooldown--;
      }
    	// Turn speed decays by turnDec each frame and is clamped to [minTurnSpeed, maxTurnSpeed],
    	// so holding a direction builds toward the maximum and releasing falls back to the
    	// minimum.
    	turnVelocity -= turnDec;
    	turnVelocity = Mathf.Clamp(turnVelocity, minTurnSpeed, maxTurnSpeed);
    	if(rageActive)
    	{
        rageGrace = 15;
    		actualSpeed = rageSpeed;
    		rageLevels --;
        trail.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
        // Resetting to 4 and counting down to -1 picks a new random colour every sixth frame.
        if(colorCount < 0)
        {
          colorCount = 4;
          GetComponent<Renderer>().material.color = new Color(Random.Range(0f, 1f),Random.Range(0f, 1f),Random.Range(0f, 1f));
          trailBB.GetComponent<Renderer>().material.color = GetComponent<Renderer>().material.color;
        }else{colorCount--;}
      }else{
    		actualSpeed = normalSpeed;
    		GetComponent<Renderer>().material.color = Color.white;
        trailBB.GetComponent<Renderer>().material.color = Color.white;
    		trail.GetComponent<AudioSource>().volume = 0;
        // With under 150 cooldown frames left, each frame has a 29-in-100 chance (values 71 to 99)
        // of toggling the sprite between white and red.
        if(multiCooldown < 150)
        {
          if(Random.Range(0, 100) > 70)
          {
            if(GetComponent<SpriteRenderer>().color == Color.white)
            {
              GetComponent<SpriteRenderer>().color = Color.red;
              trailBB.GetComponent<TrailRenderer>().material.color = Color.red;
            }else{
              GetComponent<SpriteRenderer>().color = Color.white;
              trailBB.GetComponent<TrailRenderer>().material.color = Color.white;
            }
          }
        }else{
          GetComponent<SpriteRenderer>().color = Color.white;
          trailBB.GetComponent<TrailRenderer>().material.color = GetComponent<SpriteRenderer>().color;
        }
      }
    	// Holding both directions gives rage while rageLevels is above zero; it drops by one per
    	// rage frame and refills to 10000 when both are not held. Turning is skipped during rage.
    	if(Input_scr.Left() && Input_scr.Right())
    	{
    		if(rageLevels > 0)
    		{
    			rageActive = true;
    		} else {rageActive = false;}
    	}
    	else{
    		rageLevels = 10000;
    		rageActive = false;
    		if(Input_scr.Left())
    		{
    			turnVelocity += turnAcc;
    			angle +=  turnVelocity;
    		}
    		if(Input_scr.Right())
    		{
    			turnVelocity += turnAcc;
    			angle += -turnVelocity;
    		}
    	}
    	transform.localEulerAngles = new Vector3(0,0,angle-90);
    	// angle is in degrees with 90 meaning +y; angle 90 and speed 0.2 give (0, 0.2, 0). The
    	// step is per frame, not scaled by frame time.
    	deltaMovement = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad),Mathf.Sin(angle * Mathf.Deg2Rad), 0)* actualSpeed;
    	transform.position += deltaMovement;
    	rageGrace--;
    }else{
      trail.GetComponent<AudioSource>().volume = 0;
    }
  }

  void OnTriggerEnter2D(Collider2D col){
  	if(col.tag == "Solid")
  	{
  		if(!rageActive && rageGrace < 0) //when dies
  		{
        bool unlock = false;
        // A multiplier of at least 100 on Diffi 2, 3 or 4 raises Unlocked to Diffi + 1 if lower
        // and loads the Unlocked scene instead of showing game over; Diffi 1 never unlocks.
        if(multiplier >= 100)
        {
          if(PlayerPrefs.GetInt("Diffi") == 2)
          {
            if(PlayerPrefs.GetInt("Unlocked") < 3)
            {
              PlayerPrefs.SetInt("Unlocked", 3);
              Application.LoadLevel("Unlocked");
              unlock = true;
            }
          }else if(PlayerPrefs.GetInt("Diffi") == 3)
          {
            if(PlayerPrefs.GetInt("Unlocked") < 4)
            {
              PlayerPrefs.SetInt("Unlocked", 4);
              Application.LoadLevel("Unlocked");
              unlock = true;
            }
          }else if(PlayerPrefs.GetInt("Diffi") == 4)
          {
            if(PlayerPrefs.GetInt("Unlocked") < 5)
            {
              PlayerPrefs.SetInt("Unlocked", 5);
              Application.LoadLevel("Unlocked");
              unlock = true;
            }
          }
        }
        if(!unlock)
        {
          GOScreen.SetActive(true);
        }

  			rageActive = false;
        trail.GetComponent<AudioSource>().volume = 0;
        PlayerPrefs.SetInt("DeathCount", PlayerPrefs.GetInt("DeathCount") + 1);
  		}else if(rageActive || rageGrace >= 0)
  		{
  			col.GetComponent<block_scr>().DestroyMe();
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
  			GetComponent<AudioSource>().clip = boxClip;
  			GetComponent<AudioSource>().pitch = Random.Range(0.8f, 1.2f);
  			GetComponent<AudioSource>().Play();
        multiplier++;
        multiCooldown = 300;
  		}
  	}
    // Blade hits end the run even during rage or grace, with the same unlock rule as fatal Solid
    // hits.
    if(col.tag == "Blade")
    {
      bool unlock = false;
      if(multiplier >= 100)
      {
        if(PlayerPrefs.GetInt("Diffi") == 2)
        {
          if(PlayerPrefs.GetInt("Unlocked") < 3)
          {
            PlayerPrefs.SetInt("Unlocked", 3);
            Application.LoadLevel("Unlocked");
            unlock = true;
          }
        }else if(PlayerPrefs.GetInt("Diffi") == 3)
        {
          if(PlayerPrefs.GetInt("Unlocked") < 4)
          {
            PlayerPrefs.SetInt("Unlocked", 4);
            Application.LoadLevel("Unlocked");
            unlock = true;
          }
        }else if(PlayerPrefs.GetInt("Diffi") == 4)
        {
          if(PlayerPrefs.GetInt("Unlocked") < 5)
          {
            PlayerPrefs.SetInt("Unlocked", 5);
            Application.LoadLevel("Unlocked");
            unlock = true;
          }
        }
      }
      if(!unlock)
      {
        GOScreen.SetActive(true);
      }
      rageActive = false;
      trail.GetComponent<AudioSource>().volume = 0;
      PlayerPrefs.SetInt("DeathCount", PlayerPrefs.GetInt("DeathCount") + 1);
    }
  }
}
