/*
 * Merges keyboard keys, gamepad axes and buttons, and screen touches into static yes/no queries
 * that the menus and the player poll each frame. Each held query (Up, Left, UIForward and so on)
 * ORs its sources and stores the result in a static buffer. The matching Down variant reports an
 * axis or touch press only when that input is active now and the buffer was false. It then calls
 * the held query to refresh the buffer. Touches split the screen into three bands: left, right and
 * a middle band for forward.
 */
using UnityEngine;

public class Input_scr : MonoBehaviour {
  /// <summary>
  /// Each buffer holds the last result of its held query; because they are static, a call from any
  /// script refreshes them for every caller.
  /// </summary>
  static bool leftBuffer;
  static bool rightBuffer;
  static bool upBuffer;
  static bool downBuffer;
  static bool backwardsBuffer;
  static bool forwardBuffer;
  static bool touchDownBuffer;

  public static bool Touch()
  {
    bool val = false;
    if( Input.touchCount > 0 )
    {
      val = true;
    }
    touchDownBuffer = val;
    return val;
  }
  public static bool TouchDown()
  {
    bool val = false;
    // A touch counts as new only if the previous Touch call saw none; Touch is then called so the
    // next frame compares against this one.
    if( Input.touchCount > 0 && !touchDownBuffer )
    {
      val = true;
    }
    Touch();

    return val;
  }

	public static bool UpDown(){
		bool val = false;
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			val = true;
		}
		if(Input.GetKeyDown(KeyCode.W))
		{
			val = true;
		}
		// upBuffer is written only by Up, so this edge check relies on Up being called as well;
		// this axis reads up as negative, below -0.4.
		if(Input.GetAxis ("VerticalAxis") < -0.4f && !upBuffer ){
			val = true;
		}
		return val;
	}
		public static bool Up(){
		bool val = false;
		if(Input.GetKey(KeyCode.UpArrow))
		{
			val = true;
		}
		if(Input.GetKey(KeyCode.W))
		{
			val = true;
		}
		if(Input.GetAxis ("VerticalAxis") < -0.4f ){
			val = true;
		}
		upBuffer = val;
		return val;
	}
	public static bool DownDown(){
		bool val = false;
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			val = true;
		}
		if(Input.GetKeyDown(KeyCode.S))
		{
			val = true;
		}
		if(Input.GetAxis ("VerticalAxis") > 0.4f && !downBuffer ){
			val = true;
		}
		return val;
	}

	public static bool Down(){
		bool val = false;
		if(Input.GetKey(KeyCode.DownArrow))
		{
			val = true;
		}
		if(Input.GetKey(KeyCode.S))
		{
			val = true;
		}
		if(Input.GetAxis ("VerticalAxis") > 0.4f ){
			val = true;
		}
		downBuffer = val;
		return val;
	}

	public static bool LeftDown(){
		bool val = false;
		// The else-if chain means a key press skips the trigger and axis check; the axis counts as
		// a press only while leftBuffer, set by the last Left call, is false.
		if(Input.GetKeyDown(KeyCode.LeftArrow ) ){
			val = true;
		}else if(Input.GetKeyDown(KeyCode.A ) ){
			val = true;
		}else if(Input.GetAxis ("LeftTrigger") > 0.1f || Input.GetAxis("Left") > 0.1f){
			if(!leftBuffer) {val = true;}
		}
    // Refreshes leftBuffer so the next LeftDown call sees this frame's held state.
    Left();
		return val;
	}

	public static bool Left(){
		bool val = false;
    if( Input.touchCount > 0)
    {
      for(int i = 0; i < Input.touchCount; i++)
      {
        // Integer division: with Screen.width 1000 the threshold is 500 - 200 = 300, so a touch
        // with x below 300 counts as left; Right uses x above 700.
        if( Input.GetTouch(i).position.x < Screen.width/2 - (Screen.width/5) )
        {
          val = true;
        }
      }
    }
		if(Input.GetKey(KeyCode.LeftArrow ) ){
			val = true;
		}
		if(Input.GetKey(KeyCode.A ) ){
			val = true;
		}
		if(Input.GetAxis ("LeftTrigger") > 0.1f){
			val = true;
		}
		if(Input.GetAxis ("Left") > 0.1f ){
			val = true;
		}
		leftBuffer = val;
		return val;
	}

	public static bool RightDown(){
		bool val = false;
		if(Input.GetKeyDown(KeyCode.RightArrow  )){
			val = true;
		}
		if(Input.GetKeyDown(KeyCode.D )){
			val = true;
		}
		if(Input.GetAxis ("RightTrigger") > 0.1f || Input.GetAxis("Right") > 0.1f){
			if(!rightBuffer) {val = true;}
		}
    Right();
		return val;
	}
	public static bool Right(){
		bool val = false;
    if( Input.touchCount > 0)
    {
      for(int i = 0; i < Input.touchCount; i++)
      {
        if( Input.GetTouch(i).position.x > Screen.width/2 + (Screen.width/5) )
        {
          val = true;
        }
      }
    }
		if(Input.GetKey(KeyCode.RightArrow  )){
			val = true;
		}
		if(Input.GetKey(KeyCode.D )){
			val = true;
		}
		if(Input.GetAxis ("RightTrigger") > 0.1f){
			val = true;
		}
		if(Input.GetAxis ("Right") > 0.1f){
			val = true;
		}
		rightBuffer = val;
		return val;
	}


	public static bool UIForward(){
		bool val = false;
    if( Input.touchCount > 0)
    {
      for(int i = 0; i < Input.touchCount; i++)
      {
        Vector2 pos = Input.GetTouch(i).position;
        // Touches strictly between the two thresholds (300 and 700 on a 1000-pixel screen) count
        // as forward, so no single touch is both forward and a direction.
        if(pos.x < Screen.width/2 + (Screen.width/5) )
        {
          if( pos.x > Screen.width/2 - (Screen.width/5) )
          {
            val = true;
          }
        }
      }
    }
		if(Input.GetKey(KeyCode.Return))
		{
			val = true;
		}
		if(Input.GetAxis ("Forward") > 0.1f)
		{
			val = true;
		}
		if(Input.GetKey(KeyCode.JoystickButton0))
		{
			val = true;
		}
		forwardBuffer = val;
		return val;
	}

	public static bool UIForwardDown(){
		bool val = false;
		// Touches only fire here when forwardBuffer is false, meaning no forward input of any kind
		// was held at the last UIForward call.
		if(Input.touchCount > 0 && !forwardBuffer)
    {
      for(int i = 0; i < Input.touchCount; i++)
      {
        Vector2 pos = Input.GetTouch(i).position;
        if(pos.x < Screen.width/2 + (Screen.width/5) )
        {
          if( pos.x > Screen.width/2 - (Screen.width/5) )
          {
            val = true;
          }
        }
      }
    }
		if(Input.GetKeyDown(KeyCode.Return))
		{
			val = true;
		}
		if(Input.GetKeyDown (KeyCode.JoystickButton0))
		{
			val = true;
		}
		if(Input.GetAxis( "Forward" ) > 0.1f && !forwardBuffer )
		{
			val = true;
		}
    UIForward();
		return val;
	}

		public static bool UIBackwards(){
		bool val = false;
		if(Input.GetKey(KeyCode.Escape  ) )
		{
			val = true;
		}
		if(Input.GetKey(KeyCode.Escape))
		{
			val = true;
		}
		if(Input.GetAxis ("Backwards") > 0.1f)
		{
			val = true;
		}
		backwardsBuffer = val;
		return val;
	}
	public static bool UIBackwardsDown(){
		bool val = false;
		if(Input.GetKeyDown(KeyCode.Escape  ) )
		{
			val = true;
		}
		if( Input.GetKeyDown(KeyCode.JoystickButton1) )
		{
			val = true;
		}
		// Escape and JoystickButton1 use Unity's own key-down edge; only the Backwards axis needs
		// backwardsBuffer, which UIBackwards refreshes below.
		if(Input.GetAxis ("Backwards" ) > 0.1f && !backwardsBuffer  )
		{
			val = true;
		}
    UIBackwards();
		return val;
	}

}
