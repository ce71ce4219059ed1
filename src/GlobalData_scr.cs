/*
 * Holds a shared static seed, 31 by default, that any script can read.
 */
using UnityEngine;

public class GlobalData_scr : MonoBehaviour {

	public static int seed = 31;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
