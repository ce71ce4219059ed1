using UnityEngine;

public class lock_scr : MonoBehaviour {

    public int level;
    public Sprite lockImage;

	// Use this for initialization
	void Start () {
        // A level stays locked while the saved "Unlocked" count is below its number. If nothing is
        // saved, the count is 0.
        if (PlayerPrefs.GetInt("Unlocked") < level)
        {
            GetComponent<SpriteRenderer>().sprite = lockImage;
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
