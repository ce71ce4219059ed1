/*
 * Shows the player's multiplier as text with a bar of progress toward the next level, and hides
 * itself at zero. While the multiplier cooldown is under 100, it flashes the backing block and a
 * RimLight sprite between two colours.
 */
using UnityEngine;

public class multiplier_scr : MonoBehaviour {

    private GameObject player;
    private GameObject rimLight;
    private Player_scr playerScr;

    public Color flash1;
    public Color flash2;
    public Color border1;
    public Color border2;

    private int count;

	// Use this for initialization
	void Start () {
        player = GameObject.FindWithTag("Player");
        rimLight = GameObject.Find("RimLight");
        // Needs a Player-tagged object with Player_scr and an object named RimLight with a
        // SpriteRenderer.
        playerScr = player.GetComponent<Player_scr>();
	}
	
	// Update is called once per frame
	void Update () {
        // Bar width is 1.6 * (multiplier - 20 * (level - 1)) / 20, the progress through the
        // current 20-point level. Multiplier 30 at level 2 gives 0.8, half of the full 1.6, and
        // the bar eases there at 0.1 per frame.
        transform.Find("LevelBar").localScale = Vector3.Lerp(transform.Find("LevelBar").localScale, new Vector3(1.6f * (playerScr.multiplier - (20 * (levelManager_scr.level - 1))) / 20f, transform.Find("LevelBar").localScale.y, transform.Find("LevelBar").localScale.z), 0.1f);
        GetComponent<TextMesh>().text = playerScr.multiplier.ToString();
        if (playerScr.multiplier == 0)
        {
            GetComponent<Renderer>().enabled = false;
            transform.FindChild("BackBlock").GetComponent<Renderer>().enabled = false;
        } else
        {
            GetComponent<Renderer>().enabled = true;
            transform.FindChild("BackBlock").GetComponent<Renderer>().enabled = true;
        }

        // count runs from 3 down to -1, so the colour changes once every five frames.
        if (count < 0)
        {
            count = 3;
            if (playerScr.multiCooldown < 100)
            {
                // The current colour decides the next one, so the flash alternates without a
                // separate toggle.
                if (transform.FindChild("BackBlock").GetComponent<Renderer>().material.color == flash1)
                {
                    transform.FindChild("BackBlock").GetComponent<Renderer>().material.color = flash2;
                    rimLight.GetComponent<SpriteRenderer>().color = flash2;
                }
                else
                {
                    transform.FindChild("BackBlock").GetComponent<Renderer>().material.color = flash1;
                    rimLight.GetComponent<SpriteRenderer>().color = flash1;
                }
            } else
            {
                // Outside the cooldown window the block rests on flash1, while the rim light keeps
                // whichever colour it last received.
                transform.FindChild("BackBlock").GetComponent<Renderer>().material.color = flash1;
            }
        } else
        {
            count--;
        }


	}
}
