/*
 * Hides this object's renderer whenever the player's multiplier is zero and shows it otherwise,
 * checked every frame.
 */
using UnityEngine;

public class trailTimer_scr : MonoBehaviour
{

    private GameObject player;
    private Player_scr playerScr;

    public Color flash1;
    public Color flash2;
    public Color border1;
    public Color border2;

    private Color borderSupp;

    private int count;

    // Use this for initialization
    void Start()
    {
        // Needs a Player-tagged object carrying Player_scr.
        player = GameObject.FindWithTag("Player");
        playerScr = player.GetComponent<Player_scr>();
    }

    // Update is called once per frame
    void Update()
    {
        if (playerScr.multiplier == 0)
        {
            GetComponent<Renderer>().enabled = false;
        }
        else
        {
            GetComponent<Renderer>().enabled = true;
        }



    }
}
