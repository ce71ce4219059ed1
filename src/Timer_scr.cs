using UnityEngine;

public class Timer_scr : MonoBehaviour {

    /// <summary>
    /// Starts at zero each time Start runs, so the initial value is only seen before any timer
    /// object starts.
    /// </summary>
    public static float levelTime = 60.12f;

	// Use this for initialization
	void Start () {
        levelTime = 0;
        // The timer object exists only on difficulty 4; on any other value it removes itself.
        if(PlayerPrefs.GetInt("Diffi") != 4)
        {
            Destroy(gameObject);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!UI_scr.paused && !UI_scr.gameOver)
        {
            levelTime += Time.deltaTime;

            transform.Find("TimerS").GetComponent<TextMesh>().text = Mathf.Floor(levelTime).ToString();
            // The hundredths are rounded, so 0.05 becomes "5" and needs a leading zero to show
            // ":05"; 0.995 and up would round to 100, so they show ":99".
            if (Mathf.Round((levelTime - Mathf.Floor(levelTime)) * 100) < 10)
            {
                transform.Find("TimerMS").GetComponent<TextMesh>().text = ":0" + Mathf.Round((levelTime - Mathf.Floor(levelTime)) * 100).ToString();
            }
            else
            {
                transform.Find("TimerMS").GetComponent<TextMesh>().text = ":" + Mathf.Min(Mathf.Round((levelTime - Mathf.Floor(levelTime)) * 100), 99).ToString();
            }
        }
	}
}
