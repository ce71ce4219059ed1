using UnityEngine;

/// <summary>
/// Main menu with four slots: credits, level select, settings and quit.
/// </summary>
public class MainMenu_scr : MonoBehaviour {

  public AudioClip 			selSound;
  public AudioClip 			forwardSound;
  public AudioClip 			backSound;
  public AudioClip      track1;
  public AudioClip      track2;
  public AudioClip      track3;
  int menuPos = 2; 			//the position of the curserline
  Vector3 supPos;   //the position the cursor has to go
  GameObject txtSel;    //the cursor

  //Seters for the other menus. We set it to the first music track (track1) so that the music doesnt reload everytime we change scence
  public static AudioClip musicTrack1;
  public static AudioClip musicTrack2;
  public static AudioClip musicTrack3;

  public Color[] backColors;
  int colorCount = 0;
  int colorPos = 0;

  int count = 24;
  void Start () {
    musicTrack1 = track1;
    musicTrack2 = track2;
    musicTrack3 = track3;
    GetComponents<AudioSource>()[1].clip = track1;
    GetComponents<AudioSource>()[1].Play();
    // Lets touches also raise mouse events.
    Input.simulateMouseWithTouches = true;
    txtSel = GameObject.Find("txtSelection");
    if(!PlayerPrefs.HasKey("musicVol")) { PlayerPrefs.SetFloat("musicVol", 1f); } //Sets the volume for the music if not aleady set
    if(!PlayerPrefs.HasKey("sfxVol")) { PlayerPrefs.SetFloat("sfxVol", 0.8f); } //Sets the volume for the sfx if not aleady set
    PlayerPrefs.Save();
    GetComponents<AudioSource>()[0].volume = PlayerPrefs.GetFloat("sfxVol"); //Points out the volume to the audio source for sfx
    GetComponents<AudioSource>()[1].volume = PlayerPrefs.GetFloat("musicVol") * 0.3f;//Points out the volume to the audio source for music
  }
  void Update () {
    // Holding R wipes all saved progress and settings, then quits.
    if(Input.GetKey(KeyCode.R))
    {
      PlayerPrefs.DeleteAll();
      Application.Quit();
    }
    //Changes the color of the background every second.
    if(colorCount < 0)
    {
      colorPos++; //steps one in which it will show the next color in the arrays
      if(colorPos == backColors.Length)
      {
        colorPos = 0; //If out of bpund takes us back yo the first position
      }
      colorCount = 60; //Resets the counter for 60 = once every second.
    } else{ colorCount--; }
    //Lerps the color for a smooth transition.
    GetComponent<Camera>().backgroundColor = Color.Lerp(GetComponent<Camera>().backgroundColor, backColors[colorPos], 0.01f);

    //If the player is disicided to enter android's infinite void, we, obligations wise, humor him, and sees to his conscience, cause we are kind.
    if(Input_scr.UIBackwards()){Application.Quit();}

    // A fresh press moves at once; holding repeats every 21 frames.
    if(Input_scr.LeftDown() || Input_scr.RightDown() || Input_scr.TouchDown())
    {
      count = -1;
    }
    if(count < 0)
    {
      count = 20;
      if(Input_scr.Left() && menuPos > 1 ) //moves cursor to left and checks it doensnt go out of bounds
      {
        GetComponent<AudioSource>().clip = selSound;
        GetComponent<AudioSource>().Play();
        menuPos--;
      }
      // Not else-if, so pressing both in one frame moves left and then right again, back to the
      // same slot.
      if(Input_scr.Right() && menuPos < 4) { //moves cursor to right and checks it doensnt go out of bounds
        GetComponent<AudioSource>().clip = selSound;
        GetComponent<AudioSource>().Play();
        menuPos++;
      }
    }
    else {
      count--;
    }
    if(Input_scr.UIForwardDown() )
    {
      GetComponent<AudioSource>().clip = forwardSound;
      GetComponent<AudioSource>().Play();
      Invoke("forward", 0.3f); //Activates the invocation that will run the transition to the next scence in 0.3 sce to let the audio finish
    }
    UpdateMenu();
    //Smoothly moves txtSel according to the value in supPos
    txtSel.transform.position = Vector3.Lerp(txtSel.transform.position, supPos, 0.3f);
  }
  void forward(){ //Changes Scene according to cursor position
    if(menuPos == 1) { Application.LoadLevel("Credits"); }
    if(menuPos == 2) { Application.LoadLevel("LevelSelect"); }
    if(menuPos == 3) { Application.LoadLevel("Settings"); }
    if(menuPos == 4) { Application.Quit(); }
  }
  void UpdateMenu(){ //Sets supPos variable on the position of the cursor.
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
    // menuPos never gets past 4 here, so this branch is never reached.
    if(menuPos == 5)
    {
      supPos = new Vector3(-28,txtSel.transform.position.y,txtSel.transform.position.z);
    }
  }
}
