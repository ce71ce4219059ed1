using UnityEngine;

/// <summary>
/// Gives the pointer a random colour on about a quarter of frames.
/// </summary>
public class uiPointer_scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Random.Range(0, 100) > 75)
        {
            GetComponent<Renderer>().material.color = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
        }
	}
}
