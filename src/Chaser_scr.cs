/*
 * Moves the hazard that climbs after the player. It matches the player's x and rises at a speed
 * that steps up with the level and depends on the stored difficulty. It stops while the game-over
 * screen is shown or the game is paused, and its block sprite switches between dark and white
 * every few frames.
 */
using UnityEngine;

public class Chaser_scr : MonoBehaviour {

	public float speed = 0.1f;

	private Vector3 supPos;
	private GameObject player;
	private int count = 3;

	// Use this for initialization
	void Start () {
		supPos = transform.position;
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {

		// Each later check overrides the one before it, so the highest threshold passed wins. For
		// example, level 4 with setting 3 gives 0.48. At level 1 the speed keeps its current
		// value.
		if (PlayerPrefs.GetInt("Diffi") == 3) {
			if (levelManager_scr.level > 1) {
				speed = 0.41599998f;
			}
			if (levelManager_scr.level > 2) {
				speed = 0.45000002f;
			}
			if (levelManager_scr.level > 3) {
				speed = 0.48f;
			}
			if (levelManager_scr.level > 4) {
				speed = 0.476f;
			}
			if (levelManager_scr.level > 5) {
				speed = 0.468f;
			}
		} else if (PlayerPrefs.GetInt("Diffi") == 4) {
			if (levelManager_scr.level > 1) {
				speed = 0.52f;
			}
			if (levelManager_scr.level > 2) {
				speed = 0.57f;
			}
			if (levelManager_scr.level > 3) {
				speed = 0.56f;
			}
			if (levelManager_scr.level > 4) {
				speed = 0.595f;
			}
			if (levelManager_scr.level > 5) {
				speed = 0.61200005f;
			}
		} else {
			if (levelManager_scr.level > 1) {
				speed = 0.26f;
			}
			if (levelManager_scr.level > 2) {
				speed = 0.3f;
			}
			if (levelManager_scr.level > 3) {
				speed = 0.32f;
			}
			if (levelManager_scr.level > 4) {
				speed = 0.34f;
			}
			if (levelManager_scr.level > 5) {
				speed = 0.36f;
			}
		}
		if (player.GetComponent<Player_scr>().GOScreen.activeSelf == false && UI_scr.paused == false ) {

			// The rise is scaled by the player's upward heading, clamped to at least 0.3, so the
			// hazard keeps creeping up even when the player heads down or sideways.
			supPos = new Vector3(player.transform.position.x , supPos.y + speed * Mathf.Clamp(player.GetComponent<Player_scr>().deltaMovement.normalized.y , 0.3f , 20f) , -15f);

			// Keeps the target from falling more than 20 units below the player.
			if (player.transform.position.y - supPos.y > 20f) {
				supPos = new Vector3(supPos.x , player.transform.position.y - 20f , -15f);
			}

			transform.position = Vector3.Lerp(transform.position , supPos , 0.07f);
			// Only y and z are smoothed; x snaps straight to the player.
			transform.position = new Vector3( supPos.x , transform.position.y , transform.position.z);

			if (count < 0) {
				count = 3;
				if (transform.Find("Block").GetComponent<SpriteRenderer>().color == new Color(0.2f , 0.2f , 0.2f)  ) {
					transform.Find("Block").GetComponent<SpriteRenderer>().color = new Color(1f , 1f , 1f);
				} else {
					transform.Find("Block").GetComponent<SpriteRenderer>().color = new Color(0.2f , 0.2f , 0.2f);
				}
			} else {
				count--;
			}
		}
	}
}
