/*
 * Shows the player's score in this TextMesh each frame, left-padded with zeros to eight
 * characters, so 1234 shows as 00001234.
 */
using UnityEngine;

public class ScoreCounter_scr : MonoBehaviour {
	GameObject player;
	void Start () {
		player = GameObject.FindWithTag("Player");
	}
	void Update () {
		string score = player.GetComponent<Player_scr>().score.ToString();
    while(score.Length < 8){
      score = "0" + score;
    }
		GetComponent<TextMesh>().text = score;
	}
}
