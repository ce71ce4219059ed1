/*
 * Runs the difficulty select screen: Left and Right move a cursor over four entries, Forward
 * starts the chosen mode and Backwards loads the Menu scene. Start restores the cursor from the
 * Diffi pref and labels entries Locked from the Unlocked pref. Update caps rightward movement by
 * Unlocked and shows a description for the current entry. forward runs 0.3 s after confirming,
 * stores Diffi and loads Tutorial or Play. UpdateMenu turns menuPos into an x target that the
 * txtTutorial object slides toward.
 */
using UnityEngine;

public class LevelSelect_scr : MonoBehaviour {

  GameObject txtSel;
  GameObject txtDesc;

  public AudioClip 			selSound;
  public AudioClip 			forwardSound;
  public AudioClip 			backSound;
  public AudioClip 			music;

  /// <summary>
  /// Must hold at least one colour, since Update indexes backColors[colorPos] starting at 0.
  /// </summary>
  public Color[] backColors;
  int colorCount = 0;
  int colorPos = 0;

  public int menuPos = 1; 			//the position of the curserline
  Vector3 supPos = new Vector3(0,-2.1f,0);  //the position the cursor has to go
  /// <summary>
  /// Frame countdown for held-direction repeat; a fresh press sets it to -1 so the cursor moves
  /// that same frame.
  /// </summary>
  int count = 24;
  void Start () {
    txtSel = GameObject.Find("txtTutorial");
    txtDesc = GameObject.Find("txtDescription");
    // Expects at least two AudioSources: index 0 for effects, index 1 for music at a tenth of the
    // stored music volume.
    GetComponents<AudioSource>()[0].volume = PlayerPrefs.GetFloat("sfxVol");
    GetComponents<AudioSource>()[1].volume = PlayerPrefs.GetFloat("musicVol") * 0.1f;
    menuPos = Mathf.Clamp(PlayerPrefs.GetInt("Diffi"), 1, 4);
    if(menuPos <= 0) { menuPos = 1; }
    // Unlocked below 2 marks all three named labels Locked, below 3 the last two, below 4 only
    // txtTimeAttack; Update's Right check likewise lets menuPos reach Unlocked at most.
    if(PlayerPrefs.GetInt("Unlocked") < 2)
    {
      GameObject.Find("txtEasy").GetComponent<TextMesh>().text = "Locked";
      GameObject.Find("txtUltra").GetComponent<TextMesh>().text = "Locked";
      GameObject.Find("txtTimeAttack").GetComponent<TextMesh>().text = "Locked";
    }else if(PlayerPrefs.GetInt("Unlocked") < 3)
    {
      GameObject.Find("txtUltra").GetComponent<TextMesh>().text = "Locked";
      GameObject.Find("txtTimeAttack").GetComponent<TextMesh>().text = "Locked";
    }else if(PlayerPrefs.GetInt("Unlocked") < 4)
    {
      GameObject.Find("txtTimeAttack").GetComponent<TextMesh>().text = "Locked";
    }
  }

  void Update () {
    if(menuPos == 1)
    {
      txtDesc.GetComponent<TextMesh>().text = "How do I play this thing ?";
    }
    if(menuPos == 2)
    {
      txtDesc.GetComponent<TextMesh>().text = "Be Gentle";
    }
    if(menuPos == 3)
    {
      txtDesc.GetComponent<TextMesh>().text = "Watch Me Die";
    }
    if(menuPos == 4)
    {
      txtDesc.GetComponent<TextMesh>().text = "This is a nightmare !!!";
    }
    // colorCount runs from 60 down to -1, so the target colour advances every 62 frames and wraps
    // to 0; the camera colour closes 1% of the remaining gap each frame.
    if(colorCount < 0)
    {
      colorPos++;
      if(colorPos == backColors.Length)
      {
        colorPos = 0;
      }
      colorCount = 60;
    } else{ colorCount--; }
    GetComponent<Camera>().backgroundColor = Color.Lerp(GetComponent<Camera>().backgroundColor, backColors[colorPos], 0.01f);

    if(Input_scr.UIBackwardsDown()){Application.LoadLevel("Menu");}

    if(Input_scr.LeftDown() || Input_scr.RightDown() || Input_scr.TouchDown())
    {
      count = -1;
    }
    if(count < 0)
    {
      // After a step the next repeat takes 22 frames: count falls from 20 to -1 over 21 frames and
      // is acted on the frame after.
      count = 20;
      if(Input_scr.Left() && menuPos > 1 )
      {
        GetComponent<AudioSource>().clip = selSound;
        GetComponent<AudioSource>().Play();
        menuPos--;
      }
      else if(Input_scr.Left())
      {
        // At the first entry, Left nudges the text one unit right; the Lerp at the end of Update
        // pulls it back toward supPos.
        txtSel.transform.position += new Vector3(1, 0, 0);
      }
      // Right is capped by the four entries and by the Unlocked pref; with Unlocked 3, menuPos
      // stops at 3 and further Right presses only nudge the text left.
      if(Input_scr.Right() && menuPos < 4 && menuPos < PlayerPrefs.GetInt("Unlocked") )
      {
        GetComponent<AudioSource>().clip = selSound;
        GetComponent<AudioSource>().Play();
        menuPos++;
      }
      else if(Input_scr.Right())
      {
        txtSel.transform.position += new Vector3(-1, 0, 0);
      }
    } else {count--;}

    if(Input_scr.UIForwardDown() )
    {
      GetComponent<AudioSource>().clip = forwardSound;
      GetComponent<AudioSource>().Play();
      Invoke("forward", 0.3f);
    }
    UpdateMenu();
    //Lerps all the positions for a smooth moving texts
    txtSel.transform.position = Vector3.Lerp(txtSel.transform.position, supPos, 0.3f);
  }
  //Changes the Scene according to the cursor position
  void forward(){
    // The stored Diffi is read back by Start on the next visit and by Player_scr, which scales
    // speeds for 3 and 4 and grants unlocks for 2 to 4.
    if(menuPos == 1)
    {
      Application.LoadLevel("Tutorial");
      PlayerPrefs.SetInt("Diffi", 1);
    }
    if(menuPos == 2)
    {
      Application.LoadLevel("Play");
      PlayerPrefs.SetInt("Diffi", 2);
    }
    if(menuPos == 3)
    {
      Application.LoadLevel("Play");
      PlayerPrefs.SetInt("Diffi", 3);
    }
    if(menuPos == 4)
    {
      Application.LoadLevel("Play");
      PlayerPrefs.SetInt("Diffi", 4);
    }
    PlayerPrefs.Save();
  }
  //Sets the supPos variable to the correct position depending on the position of the cursor
  void UpdateMenu(){
    // Only x changes: 0, -7, -14 and -21 for entries 1 to 4; y and z are copied from the text so
    // the Lerp moves it sideways only.
    if(menuPos == 1)
    {
      supPos = new Vector3(0,txtSel.transform.position.y,txtSel.transform.position.z);
    }
    if(menuPos == 2)
    {
      supPos = new Vector3(-7,txtSel.transform.position.y,txtSel.transform.position.z);
    }
    if(menuPos == 3){
      supPos = new Vector3(-14,txtSel.transform.position.y,txtSel.transform.position.z);
    }
    if(menuPos == 4)
    {
      supPos = new Vector3(-21,txtSel.transform.position.y,txtSel.transform.position.z);
    }
  }
}
