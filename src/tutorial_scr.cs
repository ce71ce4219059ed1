/*
 * Runs the controls tutorial. Key icons grow while their direction is held, the back input returns
 * to LevelSelect, and holding both directions long enough starts the Play scene on difficulty 2.
 */
using UnityEngine;

public class tutorial_scr : MonoBehaviour {

    private GameObject key_a;
    private GameObject key_d;
    private GameObject key_left;
    private GameObject key_right;

    private Vector3 key_aSuppScale;
    private Vector3 key_dSuppScale;
    private Vector3 key_leftSuppScale;
    private Vector3 key_rightSuppScale;

    /// <summary>
    /// Counts frames with both directions held: from 15 it reaches -1 after 16 frames, which starts
    /// play, and any release resets it.
    /// </summary>
    private int timer = 15;

	// Use this for initialization
	void Start () {
        key_a = GameObject.Find("key_a");
        key_d = GameObject.Find("key_d");
        key_left = GameObject.Find("key_left");
        key_right = GameObject.Find("key_right");
    }
	
	// Update is called once per frame
	void Update () {
        if (Input_scr.UIBackwardsDown())
        {
            Application.LoadLevel("LevelSelect");
        }

        if (Input_scr.Left() && Input_scr.Right())
        {
            timer--;

            if (timer < 0)
            {
                Application.LoadLevel("Play");
                // Sets Diffi to 2, the value levelManager_scr styles with its easy colour arrays,
                // and raises Unlocked to at least 2 without lowering a higher value.
                PlayerPrefs.SetInt("Diffi", 2);
                if (PlayerPrefs.GetInt("Unlocked") < 2)
                {
                    PlayerPrefs.SetInt("Unlocked", 2);
                }
            }
        } else
        {
            timer = 15;
        }

        // The targets start as zero vectors, so on the first frame the keys shrink 30% toward zero
        // before the targets below are set. Each later frame moves 30% of the way to 0.5 when held
        // or 0.4 when not.
        key_a.transform.localScale = Vector3.Lerp(key_a.transform.localScale, key_aSuppScale, 0.3f);
        key_d.transform.localScale = Vector3.Lerp(key_d.transform.localScale, key_dSuppScale, 0.3f);
        key_left.transform.localScale = Vector3.Lerp(key_left.transform.localScale, key_leftSuppScale, 0.3f);
        key_right.transform.localScale = Vector3.Lerp(key_right.transform.localScale, key_rightSuppScale, 0.3f);


        if (Input_scr.Left())
        {
            key_aSuppScale = new Vector3(0.5f, 0.5f, 0.5f);
            key_leftSuppScale = new Vector3(0.5f, 0.5f, 0.5f);
        } else
        {
            key_aSuppScale = new Vector3(0.4f, 0.4f, 0.4f);
            key_leftSuppScale = new Vector3(0.4f, 0.4f, 0.4f);
        }

        if (Input_scr.Right())
        {
            key_dSuppScale = new Vector3(0.5f, 0.5f, 0.5f);
            key_rightSuppScale = new Vector3(0.5f, 0.5f, 0.5f);
        }
        else
        {
            key_dSuppScale = new Vector3(0.4f, 0.4f, 0.4f);
            key_rightSuppScale = new Vector3(0.4f, 0.4f, 0.4f);
        }
    }
}
