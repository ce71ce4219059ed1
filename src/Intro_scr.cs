/*
 * Shows a logo that jitters in scale and tilt at a set rate, then loads the menu scene once a set
 * time has passed. Both times are turned into frame counts at start-up, so real timing depends on
 * the first frame's delta time.
 */
using UnityEngine;

public class Intro_scr : MonoBehaviour {

	public float totalTime;
	public float flickerRate;
	public GameObject logo;
	public SpriteRenderer back;

	private Vector3 originalSize;

	private int totalCount;
	private int flickerCount;

	void Start () {
		// Example: totalTime 3 at a 1/60 s frame gives 180 frames.
		totalCount = Mathf.RoundToInt(totalTime / Time.deltaTime);
		flickerCount = Mathf.RoundToInt(flickerRate / Time.deltaTime);
		originalSize = logo.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (totalCount <= 0) {
			back.color = Color.black;
			Application.LoadLevel("Menu");
		} else {
			totalCount--;
		}

		if (flickerCount <= 0) {
			flickerCount = Mathf.RoundToInt(flickerRate / Time.deltaTime);
			logo.transform.localScale = originalSize * Random.Range(0.95f , 1.03f);
			logo.transform.localEulerAngles = new Vector3(0f , 0f , Random.Range(-2f , 2f));
		} else {
			flickerCount--;
		}
	}
}
