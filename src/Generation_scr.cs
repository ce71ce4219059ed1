/*
 * Keeps a 3×3 grid of 40-unit terrain chunks around the player. As the player crosses cell
 * borders, it creates chunk prefabs ahead and destroys the ones left behind. Start fills only the
 * top and bottom rows. After that, each one-cell step shifts the stored references, destroys the
 * trailing column or row and spawns a new one. While rage is active, it also drops timed blades
 * ahead of the player.
 */
using UnityEngine;

public class Generation_scr : MonoBehaviour {
	private Vector2 playerPos = new Vector2(0f , 0f);

	public GameObject chunkGen;
	public GameObject blade;

	private GameObject player;
	private int hexagonCount;

	/// <summary>
	/// The top row sits at y offset -1 and bot at +1; left sits at x offset -1 and right at +1, all
	/// relative to the player's cell.
	/// </summary>
	private GameObject topLeft;
	private GameObject topMid;
	private GameObject topRight;
	private GameObject midLeft;
	private GameObject midMid;
	private GameObject midRight;
	private GameObject botLeft;
	private GameObject botMid;
	private GameObject botRight;

	/// <summary>
	/// The player's cell from the previous frame, used to detect a border crossing.
	/// </summary>
	private Vector2 buffer;

	/// <summary>
	/// Counts frames while rage is active. A blade spawns each time the count reaches 40, and the
	/// count resets when rage ends.
	/// </summary>
	private int boostCounter;

	void Start () {
		player = GameObject.FindWithTag("Player");
		// Cell index with a 20-unit shift: x = 65 gives round(45/40) = 1, so that chunk column is
		// at 40.
		playerPos = new Vector2( Mathf.Round((player.transform.position.x - 20f) / 40f) , Mathf.Round((player.transform.position.y - 20f) / 40f));
	    topLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , -1f) * 40f , Quaternion.identity) as GameObject;
		topMid = Instantiate(chunkGen , playerPos * 40f + new Vector2( 0f , -1f) * 40f , Quaternion.identity) as GameObject;
		topRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , -1f) * 40f , Quaternion.identity) as GameObject;
		botLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , 1f) * 40f , Quaternion.identity) as GameObject;
		botMid = Instantiate(chunkGen , playerPos * 40f + new Vector2( 0f , 1f) * 40f , Quaternion.identity) as GameObject;
		botRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , 1f) * 40f , Quaternion.identity) as GameObject;
		buffer = playerPos;
	}
	
	void Update () {

		if (player.GetComponent<Player_scr>().rageActive) {
			boostCounter++;
			if (boostCounter >= 40) {
				boostCounter = 0;
				// Places the blade 70 moves ahead of the player, gives it a lifetime of 300
				// through timeDeath_scr, and scales it randomly by 0.8 to 1.5.
				GameObject newBlade = Instantiate( blade , player.transform.position + player.GetComponent<Player_scr>().deltaMovement * 70 , Quaternion.identity) as GameObject;
				newBlade.AddComponent<timeDeath_scr>();
				newBlade.GetComponent<timeDeath_scr>().lifetime = 300;
				newBlade.transform.localScale *= Random.Range(0.8f , 1.5f);
			}
		} else {
			boostCounter = 0;
		}

		playerPos = new Vector2( Mathf.Round((player.transform.position.x - 20f) / 40f) , Mathf.Round((player.transform.position.y - 20f) / 40f));

		// Each branch handles a one-cell step along one axis; a diagonal step takes x now and y on
		// the next frame.
		if (playerPos != buffer) {
			
			Vector2 dif = playerPos - buffer;
			if (dif.x != 0f && dif.y != 0f) {
				playerPos.y = buffer.y;
				dif.y = 0f;
			}

			// Moving right: the left column is destroyed, the other two shift left in the
			// references, and a new right column is built around the new cell.
			if (dif == new Vector2(1f , 0f)) {

				//destroy
				Destroy(topLeft);
				Destroy(midLeft);
				Destroy(botLeft);

				//copy
				topLeft = topMid;
				midLeft = midMid;
				botLeft = botMid;
				topMid = topRight;
				midMid = midRight;
				botMid = botRight;

				//create new
				topRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , -1f) * 40f , Quaternion.identity) as GameObject;
				midRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , 0f) * 40f , Quaternion.identity) as GameObject;
				botRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , 1f) * 40f , Quaternion.identity) as GameObject;

			}

			// The mirror case: the right column is dropped and a new left column is built.
			if (dif == new Vector2(-1f , 0f)) {
				
				//destroy
				Destroy(topRight);
				Destroy(midRight);
				Destroy(botRight);

				//copy
				topRight = topMid;
				midRight = midMid;
				botRight = botMid;
				topMid = topLeft;
				midMid = midLeft;
				botMid = botLeft;

				//create new
				topLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , -1f) * 40f , Quaternion.identity) as GameObject;
				midLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , 0f) * 40f , Quaternion.identity) as GameObject;
				botLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , 1f) * 40f , Quaternion.identity) as GameObject;

			}

			// A step toward +y drops the top row, which sits at -1, and builds a new bot row at
			// +1.
			if (dif == new Vector2(0f , 1f)) {
				
				//destroy
				Destroy(topLeft);
				Destroy(topMid);
				Destroy(topRight);

				//copy
				topLeft = midLeft;
				topMid = midMid;
				topRight = midRight;
				midLeft = botLeft;
				midMid = botMid;
				midRight = botRight;

				//create new
				botLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , 1f) * 40f , Quaternion.identity) as GameObject;
				botMid = Instantiate(chunkGen , playerPos * 40f + new Vector2( 0f , 1f) * 40f , Quaternion.identity) as GameObject;
				botRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , 1f) * 40f , Quaternion.identity) as GameObject;

			}

			// The reverse: the bot row is dropped and a new top row is built.
			if (dif == new Vector2(0f , -1f)) {
				
				//destroy
				Destroy(botLeft);
				Destroy(botMid);
				Destroy(botRight);

				//copy
				botLeft = midLeft;
				botMid = midMid;
				botRight = midRight;
				midLeft = topLeft;
				midMid = topMid;
				midRight = topRight;

				//create new
				topLeft = Instantiate(chunkGen , playerPos * 40f + new Vector2(-1f , -1f) * 40f , Quaternion.identity) as GameObject;
				topMid = Instantiate(chunkGen , playerPos * 40f + new Vector2( 0f , -1f) * 40f , Quaternion.identity) as GameObject;
				topRight = Instantiate(chunkGen , playerPos * 40f + new Vector2( 1f , -1f) * 40f , Quaternion.identity) as GameObject;

			}

		}
		
		// Saved every frame, so the next frame compares against this cell.
		buffer = playerPos;

	}
}
