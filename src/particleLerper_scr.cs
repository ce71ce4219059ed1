using UnityEngine;

public class particleLerper_scr : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Each frame the particle moves a tenth of the way toward the player, so it eases in and
        // never quite arrives.
        transform.position = Vector3.Lerp(transform.position, GameObject.FindWithTag("Player").transform.position, 0.1f);
	}
}
