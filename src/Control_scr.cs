/*
 * Steers a craft that always moves forward by a fixed distance each frame. It turns from the arrow
 * keys, or from touches on the left or right half of the screen.
 */
using UnityEngine;

public class Control_scr : MonoBehaviour {

	public float maxTurnSpeed;
	public float minTurnSpeed;
	public float turnAcceleration;
	public float speed;

	private float turnVelocity;
	private float angle;
	[HideInInspector]
	public Vector3 deltaMovement ;

	void Update () {

		//turn
		turnVelocity -= (turnAcceleration);
		turnVelocity = Mathf.Clamp(turnVelocity , minTurnSpeed , maxTurnSpeed);
		if (Input.GetKey(KeyCode.LeftArrow)) {
			turnVelocity += (2f * turnAcceleration);
			angle += turnVelocity;
		}
		if (Input.GetKey(KeyCode.RightArrow)) {
			turnVelocity += (2f * turnAcceleration);			
			angle += -turnVelocity;
		}

		//touch
		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; ++i) {
				if (Input.GetTouch(i).position.x > Screen.width/2) {
					turnVelocity += (2f * turnAcceleration);			
					angle += -turnVelocity;
				} else {
					turnVelocity += (2f * turnAcceleration);				
					angle += turnVelocity;
				}
			}
		}

		//update graphic
		transform.localEulerAngles = new Vector3(0f , 0f , angle - 90);

		//update physic
		deltaMovement = new Vector3( Mathf.Cos(angle*Mathf.Deg2Rad) , (Mathf.Sin(angle*Mathf.Deg2Rad)) , 0) * speed;
		transform.position = transform.position + deltaMovement;

	}

}
