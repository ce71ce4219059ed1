/*
 * Smoothly sets the bar's width from the player's multiplier cooldown, closing 30% of the gap each
 * frame.
 */
using UnityEngine;

public class BoostBar_scr : MonoBehaviour {

	private GameObject player;

	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if (Random.Range(0 , 100) > 60) {
		}
		// A cooldown of 300 maps to width 6.2, and 150 maps to 3.1.
		float targ = player.GetComponent<Player_scr>().multiCooldown * 1f/300f * 6.2f;
		transform.localScale = Vector3.Lerp( transform.localScale , new Vector3( targ , transform.localScale.y , transform.localScale.z) , 0.3f );
	}
}
