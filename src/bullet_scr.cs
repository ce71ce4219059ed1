/*
 * Moves a bullet each frame by speed along angle, where 0 degrees points up. The +90 turns angle
 * into a direction, so angle 0 gives (0, 1).
 */
using UnityEngine;

public class bullet_scr : MonoBehaviour 
{
	public float speed;
	public float angle;

	void Start()
	{
		
	}

	void Update()
	{
		transform.localEulerAngles = new Vector3(0f, 0f, angle);
		transform.position += new Vector3(Mathf.Cos((angle+90)*Mathf.Deg2Rad), Mathf.Sin((angle+90)*Mathf.Deg2Rad), 0f)*speed;
	}
}
