/*
 * Shows the saved death count once, when the object starts.
 */
using UnityEngine;

public class DeathCounter_scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<TextMesh>().text = "Deaths : " + PlayerPrefs.GetInt("DeathCount");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
