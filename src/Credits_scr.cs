/*
 * Loads the menu scene as soon as the back input reported by Input_scr fires.
 */
using UnityEngine;

public class Credits_scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input_scr.UIBackwardsDown() ) {
			Application.LoadLevel("Menu");
		}
	}
}
