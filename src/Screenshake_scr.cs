/*
 * For each frame requested through Shake, moves the object by a random offset scaled by the
 * intensity. The offsets are never undone.
 */
using UnityEngine;

public class Screenshake_scr : MonoBehaviour {

	private float myIntensity;
	private int count;
	
	// Update is called once per frame
	void Update () {
		if (count > 0) {
			transform.position += new Vector3(Random.Range(-1f , 1f) , Random.Range(-1f , 1f) , Random.Range(-1f , 1f)) * myIntensity;
			count--;
		}
	}

	public void Shake (float intensity , int frames) {
		count = frames;
		myIntensity = intensity;
	}
}
