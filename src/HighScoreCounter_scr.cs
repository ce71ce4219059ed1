/*
 * Shows the stored high score for the menu entry selected in LevelSelect_scr, and eases the label
 * toward a target position. When the selection changes, the label jumps to a fixed point and then
 * glides back to where it started, so each new score slides into place. Selection 1 leaves it
 * parked at that point instead.
 */
using UnityEngine;

public class HighScoreCounter_scr : MonoBehaviour {

	private Vector3 startPos;
	private Vector3 suppPos;
	private LevelSelect_scr levelSelect;
	private int posCache;

	// Use this for initialization
	void Start () {
		levelSelect = GameObject.Find("Main Camera").GetComponent<LevelSelect_scr>();
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (posCache != levelSelect.menuPos) {
			if (levelSelect.menuPos == 1) {
				suppPos = new Vector3(10.75f , 2.09f , 0f);
				transform.position = suppPos;
			}
			if (levelSelect.menuPos == 2) {
				suppPos = startPos;
				transform.position = new Vector3(10.75f , 2.09f , 0f);
				GetComponent<TextMesh>().text = "High Score : " + PlayerPrefs.GetInt("BestEasy").ToString();
			}
			if (levelSelect.menuPos == 3) {
				suppPos = startPos;
				transform.position = new Vector3(10.75f , 2.09f , 0f);
				GetComponent<TextMesh>().text = "High Score : " + PlayerPrefs.GetInt("BestUltra").ToString();
			}
			if (levelSelect.menuPos == 4) {
				suppPos = startPos;
				transform.position = new Vector3(10.75f , 2.09f , 0f);
				GetComponent<TextMesh>().text = "High Score : " + PlayerPrefs.GetInt("BestYOLO").ToString();
			}
		}
		posCache = levelSelect.menuPos;

		// Each frame covers 20% of the remaining distance.
		transform.position = Vector3.Lerp(transform.position , suppPos , 0.2f);
	}
}
