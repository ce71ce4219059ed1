/*
 * Derives the game level from the player's multiplier and shows it as text. On each level change
 * it pops the text scale and, depending on Diffi, restyles camera colours, block colours and
 * music. level is static and read by other scripts, such as the chunk generator and the multiplier
 * bar. Update compares the multiplier and level against last-frame caches, so the text and
 * per-level changes run only when a value changes. Start needs a Player-tagged object with
 * Player_scr and a MainCamera with cameraFollow_scr, and Diffi 2 to 4 also need an object named
 * BlockParent with blockColor_scr.
 */
using UnityEngine;

public class levelManager_scr : MonoBehaviour {

    /// <summary>
    /// Source of the multiplier, cached in Start.
    /// </summary>
    private Player_scr playerScr;
    /// <summary>
    /// Shared through the class rather than per instance, ranging from 1 to 6.
    /// </summary>
    public static int level=1;
    /// <summary>
    /// These hold the values seen at the end of the last Update. Both start at 0, so the first
    /// Update treats level 1 as a change.
    /// </summary>
    private int multiplierCache;
    private int levelCache;

    /// <summary>
    /// suppScale is the resting scale, and suppScaleBuffer is the eased target that a level change
    /// inflates.
    /// </summary>
    private Vector3 suppScale;
    private Vector3 suppScaleBuffer;
    private GameObject mCamera;

    //BackColors
    public Color[] blockColorsEasy;
    /// <summary>
    /// Diffi 2 reads these in pairs per level, entries 0 to 7, so each array needs at least eight
    /// entries.
    /// </summary>
    public Color[] backColorsEasy;
    /// <summary>
    /// Diffi 3 reads these at level 1 with indices up to 6, so each needs at least seven entries.
    /// </summary>
    public Color[] blockColorsUltra;
    public Color[] backColorsUltra;

    //Sounds
    public AudioClip l1;
    /// <summary>
    /// l2 to l6 play when that level is reached on Diffi 2, 3 or 4.
    /// </summary>
    public AudioClip l2;
    public AudioClip l3;
    public AudioClip l4;
    public AudioClip l5;
    public AudioClip l6;
    public AudioClip trackComplete;

	// Use this for initialization
	void Start () {
        // Static values outlive scene loads, so without this reset a new run would start at the
        // previous run's level.
        level = 1;
        playerScr = GameObject.FindWithTag("Player").GetComponent<Player_scr>();
        mCamera = GameObject.FindWithTag("MainCamera");
        suppScale = transform.localScale;
        suppScaleBuffer = suppScale;

        // GetFloat returns 0 when sfxVol was never saved, which mutes this source.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfxVol");
        // Calling Update here runs the level 1 setup at once, because levelCache is still 0.
        // Colours are therefore set before the first frame, and the camera is then reset with
        // them.
        Update();
        mCamera.GetComponent<cameraFollow_scr>().Reset();
    }
	
	// Update is called once per frame
	void Update () {

        //Center alignment
        suppScaleBuffer = Vector3.Lerp(suppScaleBuffer, suppScale, 0.1f);
        // Two chained Lerps at 0.1 per frame: the buffer eases toward the resting scale and the
        // real scale eases toward the buffer, so the text settles smoothly after a pop. Both rates
        // are per frame, so speed follows frame rate.
        transform.localScale = Vector3.Lerp(transform.localScale, suppScaleBuffer, 0.1f);

        //Worse calculation equation EVER
        if (multiplierCache != playerScr.multiplier)
        {
            // The checks run lowest to highest without else, so the last one to pass wins:
            // multiplier 45 sets level 2, then 3, and ends at 3. Below 20 nothing is set, so level
            // keeps its current value.
            if (playerScr.multiplier >= 20)
            {
                GetComponent<TextMesh>().text = "Level 2/6";
                level = 2;
            }
            if (playerScr.multiplier >= 40)
            {
                GetComponent<TextMesh>().text = "Level 3/6";
                level = 3;
            }
            if (playerScr.multiplier >= 60)
            {
                GetComponent<TextMesh>().text = "Level 4/6";
                level = 4;
            }
            if (playerScr.multiplier >= 80)
            {
                GetComponent<TextMesh>().text = "Level 5/6";
                level = 5;
            }
            if (playerScr.multiplier >= 100)
            {
                GetComponent<TextMesh>().text = "Level 6";
                level = 6;
            }
        }

        if (levelCache != level)
        {
            // Inflates the eased target sixfold, and the Lerps above then shrink the text back,
            // producing a pop. This runs on every change, including a drop in level.
            suppScaleBuffer *= 6;

            //Different per difficulty
            if (PlayerPrefs.GetInt("Diffi") == 2)
            {
                // Only Diffi 2, 3 and 4 restyle; any other value gets just the pop. At level 1
                // only index 0 is set and no sound plays.
                if (level == 1)
                {
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = backColorsEasy[0];
                    
                    mCamera.GetComponent<cameraFollow_scr>().Reset();

                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[0] = blockColorsEasy[0];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().Reset();
                }
                if (level == 2)
                {
                    // Add grows each list by a placeholder red that the next lines overwrite, so
                    // index 1 exists before it is assigned.
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(Color.red);
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = backColorsEasy[0];
                    mCamera.GetComponent<cameraFollow_scr>().colors[1] = backColorsEasy[1];
                   
                    mCamera.GetComponent<cameraFollow_scr>().Reset();

                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors.Add(Color.red);
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[0] = blockColorsEasy[0];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[1] = blockColorsEasy[1];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().Reset();

                    GetComponent<AudioSource>().clip = l2;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 3)
                {
                    // Levels 3 to 5 overwrite the same two slots with the next pair: level 3 takes
                    // entries 2 and 3, level 4 takes 4 and 5, and level 5 takes 6 and 7.
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = backColorsEasy[2];
                    mCamera.GetComponent<cameraFollow_scr>().colors[1] = backColorsEasy[3];
                    
                    mCamera.GetComponent<cameraFollow_scr>().Reset();

                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[0] = blockColorsEasy[2];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[1] = blockColorsEasy[3];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().Reset();

                    GetComponent<AudioSource>().clip = l3;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 4)
                {
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = backColorsEasy[4];
                    mCamera.GetComponent<cameraFollow_scr>().colors[1] = backColorsEasy[5];
                    
                    mCamera.GetComponent<cameraFollow_scr>().Reset();

                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[0] = blockColorsEasy[4];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[1] = blockColorsEasy[5];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().Reset();

                    GetComponent<AudioSource>().clip = l4;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 5)
                {
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = backColorsEasy[6];
                    mCamera.GetComponent<cameraFollow_scr>().colors[1] = backColorsEasy[7];

                    mCamera.GetComponent<cameraFollow_scr>().Reset();

                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[0] = blockColorsEasy[6];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[1] = blockColorsEasy[7];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().Reset();

                    GetComponent<AudioSource>().clip = l5;
                    GetComponent<AudioSource>().Play();

                }
                // Level 6 keeps the level 5 colours and changes only the music.
                if (level == 6)
                {
                    GetComponent<AudioSource>().clip = l6;
                    GetComponent<AudioSource>().Play();

                }
            } else if (PlayerPrefs.GetInt("Diffi") == 3)
            {
                // These intervals are set on every level change, before the level checks.
                mCamera.GetComponent<cameraFollow_scr>().interval = 30;
                GameObject.Find("BlockParent").GetComponent<blockColor_scr>().interval = 60;
                if (level == 1)
                {
                    // Level 1 overwrites index 0 and appends six more, so from a single starting
                    // entry the camera list holds seven Ultra colours. Later levels leave the
                    // colours alone and change only the music.
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = backColorsUltra[0];
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(backColorsUltra[1]);
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(backColorsUltra[2]);
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(backColorsUltra[3]);
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(backColorsUltra[4]);
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(backColorsUltra[5]);
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(backColorsUltra[6]);

                    mCamera.GetComponent<cameraFollow_scr>().Reset();

                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors[0] = blockColorsUltra[0];
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors.Add(blockColorsUltra[1]);
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors.Add(blockColorsUltra[2]);
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors.Add(blockColorsUltra[4]);
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors.Add(blockColorsUltra[5]);
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().colors.Add(blockColorsUltra[6]);
                    GameObject.Find("BlockParent").GetComponent<blockColor_scr>().Reset();
                }
                if (level == 2)
                {
                    GetComponent<AudioSource>().clip = l2;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 3)
                {
                    GetComponent<AudioSource>().clip = l3;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 4)
                {
                    GetComponent<AudioSource>().clip = l4;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 5)
                {
                    GetComponent<AudioSource>().clip = l5;
                    GetComponent<AudioSource>().Play();

                }
                if (level == 6)
                {
                    GetComponent<AudioSource>().clip = l6;
                    GetComponent<AudioSource>().Play();

                }
            } else if (PlayerPrefs.GetInt("Diffi") == 4)
            {
                //YOLO - PER SMALL USE NO LOOP COMPONENT
                mCamera.GetComponent<cameraFollow_scr>().interval = 10;
                GameObject.Find("BlockParent").GetComponent<blockColor_scr>().interval = 60;
                // Upper bound for each random channel, which keeps Diffi 4 backgrounds dark at 0
                // to 0.3 per channel.
                float factor = 0.3f;

                if (level == 1)
                {
                    // These colours come from the shared Random, so they depend on whatever state
                    // the last seed and draws left it in. Diffi 4 changes no block colours, only
                    // the block interval.
                    mCamera.GetComponent<cameraFollow_scr>().colors[0] = new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor));
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor)));
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor)));
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor)));
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor)));
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor)));
                    mCamera.GetComponent<cameraFollow_scr>().colors.Add(new Color(Random.Range(0.0f, factor), Random.Range(0.0f, factor), Random.Range(0.0f, factor)));

                    mCamera.GetComponent<cameraFollow_scr>().Reset();
                }
                if (level == 2)
                {
                    GetComponent<AudioSource>().clip = l2;
                    GetComponent<AudioSource>().Play();
                }
                if (level == 3)
                {
                    GetComponent<AudioSource>().clip = l3;
                    GetComponent<AudioSource>().Play();
                }
                if (level == 4)
                {
                    GetComponent<AudioSource>().clip = l4;
                    GetComponent<AudioSource>().Play();
                }
                if (level == 5)
                {
                    GetComponent<AudioSource>().clip = l5;
                    GetComponent<AudioSource>().Play();
                }
                if (level == 6)
                {
                    GetComponent<AudioSource>().clip = l6;
                    GetComponent<AudioSource>().Play();
                }
            }

        }
        // Stored last so that the next frame compares against this frame's values.
        multiplierCache = playerScr.multiplier;
        levelCache = level;
	}
}
