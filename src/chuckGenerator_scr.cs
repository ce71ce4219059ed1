/*
 * Fills a 40 by 40 area up and to the right of its own position with hazard prefabs, once, in
 * Start. It first picks a room type, then picks a block, blade or tri shooter for each piece. The
 * shared Random is reseeded from the position and GlobalData_scr.seed, so the same position and
 * seed give the same layout as long as the number and order of draws stays unchanged. Odds depend
 * on the static levelManager_scr.level at spawn time and on the Diffi preference: values below 4
 * use the normal table, 4 or more the harder one.
 */
using UnityEngine;

public class chuckGenerator_scr : MonoBehaviour {

	public GameObject block;
    public GameObject blade;
    public GameObject triShooter;
    /// <summary>
    /// roomCode and blockCode are scratch values for Start only.
    /// </summary>
    private int roomCode;
    private int blockCode;

    // Use this for initialization
    void Start () {
        // Random.seed sets Unity's shared generator, so every later Random call in any script
        // draws from this sequence. Position (3, 4) with GlobalData_scr.seed 7 gives round(12) * 7
        // = 84. Positions whose products round alike, such as (2.5, 2) and (5, 1), share a seed.
        Random.seed = Mathf.RoundToInt(transform.position.x * transform.position.y) * GlobalData_scr.seed;
        // Starts at 0 so that a failed room 1 roll leaves an empty room with no pieces.
        roomCode = 0;

        //-----GENERATOR-----
        if (PlayerPrefs.GetInt("Diffi") < 4)
        {
    
            //ROOM CODES
            //0 - Default empty
            //1 - Default block machine
            //2 - Blade circle

            //room 0 - each point has a 6% chance to be this room

            //room 1 - each point has a 94% chance to be this room

            if (Random.Range(0, 100) > 5)
            {
                // The int Range(0, 100) yields 0 to 99, so > 5 passes for 94 of the 100 values.
                roomCode = 1;
            }

            //room 2 - each point has a 6% chance after level 2
            if (Random.Range(0, 100) > 93 && levelManager_scr.level > 2)
            {
                // This draw is made even at level 2 or below, because the range call is evaluated
                // before the level test, which keeps the seeded sequence aligned. When it passes
                // it overrides room 1, so from level 3 up room 2 is 6%, room 1 about 88% and room
                // 0 about 5.6%.
                roomCode = 2;
            }



            //-----ROOM 1 CALC
            if (roomCode == 1)
            {
                // Fifteen pieces, each placed independently, so pieces can overlap.
                for (int i = 0; i < 15; i++)
                {

                    //Calc block code

                    /*BLOCK CODES:
                        0 - Block
                        1 - Blade circle
                        2 - Tri shooter
                        */

                    blockCode = 0;  //safeguard


                    //blade circle evaluation - chance rises with level
                    if (levelManager_scr.level < 2)
                    {
                        // Blade odds are 6% at level 1, 9% at levels 2 and 3, and 12% from level 4
                        // (more than 93, 90 or 87 out of 0 to 99).
                        if (Random.Range(0, 100) > 93)
                        {
                            blockCode = 1;
                        }
                    }
                    else if (levelManager_scr.level < 4)
                    {
                        if (Random.Range(0, 100) > 90)
                        {
                            blockCode = 1;
                        }
                    }
                    else
                    {
                        if (Random.Range(0, 100) > 87)
                        {
                            blockCode = 1;
                        }
                    }


                    //Tri shooter eval - only after level 2
                    if (Random.Range(0, 100) > 90 && levelManager_scr.level > 2)
                    {
                        // Rolled after the blade roll, so from level 3 a tri shooter replaces a
                        // blade that was just picked. That gives 9% tri shooters and leaves blades
                        // at 91% of their listed odds.
                        blockCode = 2;
                    }

                    
                    


                    //Block gen
                    if (blockCode == 0)
                    {
                        // Integer Range gives whole-unit offsets of 0 to 39 on x and y, so pieces
                        // lie on a grid that extends only right and up from the generator.
                        var piece = Instantiate(block, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                        // Float Range includes both ends, so width and height vary separately
                        // between 0.3 and 0.9 and blocks come out non-square.
                        piece.transform.localScale = new Vector3(Random.Range(0.3f, 0.9f), Random.Range(0.3f, 0.9f), 1);
                        // Only z is randomized, in whole degrees from 0 to 359, so the piece stays
                        // flat in the 2D plane.
                        piece.transform.localEulerAngles = new Vector3(piece.transform.localEulerAngles.x, piece.transform.localEulerAngles.y, Random.Range(0, 360));
                        // Assigning parent keeps the world transform, so the scale set above
                        // remains the world scale and Unity adjusts localScale for the generator's
                        // own scale. The piece then moves with the generator and is destroyed with
                        // it.
                        piece.transform.parent = transform;
                    }

                    //Blade circle gen
                    if (blockCode == 1)
                    {
                        var piece = Instantiate(blade, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                        float localScale = Random.Range(0.3f, 0.8f);
                        piece.transform.localScale = new Vector3(localScale, localScale, 1);
                        piece.transform.parent = transform;
                    }

                    //Tri shooter
                    if (blockCode == 2)
                    {
                        var piece = Instantiate(triShooter, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                        float localScale = Random.Range(0.5f, 0.9f);
                        piece.transform.localScale = new Vector3(localScale, localScale, 1);
                        piece.transform.parent = transform;
                    }
                }
            }



            //-----ROOM 2 CALC
            if (roomCode == 2)
            {
                // Room 2 holds ten blades and no other kinds of piece.
                for (int i = 0; i < 10; i++)
                {
                    var piece = Instantiate(blade, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                    float localScale = Random.Range(0.3f, 0.8f);
                    piece.transform.localScale = new Vector3(localScale, localScale, 1);
                    piece.transform.parent = transform;
                }
            }

        } else
        {
            //YOLO
            if (Random.Range(0, 100) > 5)
            {
                // Same room odds as the normal table. The harder table differs only in piece odds
                // and in the size of room 2.
                roomCode = 1;
            }
            if (Random.Range(0, 100) > 93 && levelManager_scr.level > 2)
            {
                roomCode = 2;
            }

            if (roomCode == 1)
            {
                for (int i = 0; i < 15; i++)
                {

                    //Calc block code
                    blockCode = 0;  //safeguard

                    // Blade odds here are 9% at level 1, 12% at levels 2 and 3, and 14% from level
                    // 4.
                    if (levelManager_scr.level < 2)
                    {
                        if (Random.Range(0, 100) > 90)
                        {
                            blockCode = 1;
                        }
                    }
                    else if (levelManager_scr.level < 4)
                    {
                        if (Random.Range(0, 100) > 87)
                        {
                            blockCode = 1;
                        }
                    }
                    else
                    {
                        if (Random.Range(0, 100) > 85)
                        {
                            blockCode = 1;
                        }
                    }
                    // Unlike the normal table, a tri shooter is rolled only when no blade was
                    // picked, so it never replaces one. At level 1 no draw is made here at all.
                    if (blockCode == 0)
                    {
                        if (levelManager_scr.level >= 4)
                        {
                            // Tri shooter odds among non-blade slots are 9% from level 4, 7% at
                            // level 3 and 4% at level 2.
                            if (Random.Range(0, 100) > 90)
                            {
                                blockCode = 2;
                            }
                        }
                        else if (levelManager_scr.level >= 3)
                        {
                            if (Random.Range(0, 100) > 92)
                            {
                                blockCode = 2;
                            }
                        }
                        else if (levelManager_scr.level >= 2)
                        {
                            if (Random.Range(0, 100) > 95)
                            {
                                blockCode = 2;
                            }
                        }
                    }

                    //Block gen
                    if (blockCode == 0)
                    {
                        var piece = Instantiate(block, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                        piece.transform.localScale = new Vector3(Random.Range(0.3f, 0.9f), Random.Range(0.3f, 0.9f), 1);
                        piece.transform.localEulerAngles = new Vector3(piece.transform.localEulerAngles.x, piece.transform.localEulerAngles.y, Random.Range(0, 360));
                        piece.transform.parent = transform;
                    }

                    //Blade circle gen
                    if (blockCode == 1)
                    {
                        var piece = Instantiate(blade, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                        float localScale = Random.Range(0.3f, 0.8f);
                        piece.transform.localScale = new Vector3(localScale, localScale, 1);
                        piece.transform.parent = transform;
                    }

                    if (blockCode == 2)
                    {
                        var piece = Instantiate(triShooter, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                        float localScale = Random.Range(0.5f, 0.9f);
                        piece.transform.localScale = new Vector3(localScale, localScale, 1);
                        piece.transform.parent = transform;
                    }
                }
            }
            if (roomCode == 2)
            {
                // The harder room 2 places fifteen blades instead of ten.
                for (int i = 0; i < 15; i++)
                {
                    var piece = Instantiate(blade, transform.position + new Vector3(Random.Range(0, 40), Random.Range(0, 40), 0), Quaternion.identity) as GameObject;
                    float localScale = Random.Range(0.3f, 0.8f);
                    piece.transform.localScale = new Vector3(localScale, localScale, 1);
                    piece.transform.parent = transform;
                }
            }

        }
	}
}
