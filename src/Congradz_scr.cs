/*
 * Recolours the attached text mesh with a random opaque colour every fifth frame, giving a
 * flashing effect.
 */
using UnityEngine;

public class Congradz_scr : MonoBehaviour {

	private int count;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (count > 3) {
			count = 0;
			GetComponent<TextMesh>().color = new Color( Random.Range(0f , 1f) , Random.Range(0f , 1f) , Random.Range(0f , 1f) , 1f);
		} else {
			count++;
		}
	}
}
