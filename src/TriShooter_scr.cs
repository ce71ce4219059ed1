/*
 * Spins by turnSpeed degrees each frame. Once count drops below zero, it fires three bullet_scr
 * bullets 120 degrees apart and then waits rateOfFire frames again.
 */
using UnityEngine;

public class TriShooter_scr : MonoBehaviour 
{
	public float turnSpeed;
	
	public float moveSpeed;
	
	public GameObject bullet;
	
	GameObject gO;
	
	public int rateOfFire;
	int count;
	
	void Start()
	{
		
	}

	void Update()
	{
		transform.localEulerAngles += new Vector3(0f, 0f, turnSpeed);
		
		if(count < 0)
		{
			count = rateOfFire;
			gO = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
			// Angles are offset 30 degrees from the spin; with z at 90, the three shots get 60,
			// -60 and -180.
			gO.GetComponent<bullet_scr>().angle = transform.localEulerAngles.z-30;
			// Only this first bullet's scale follows this object's x scale relative to 0.7.
			gO.transform.localScale *= transform.localScale.x/0.7f;
			
			gO = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
			gO.GetComponent<bullet_scr>().angle = (transform.localEulerAngles.z-120)-30;
			
			gO = Instantiate(bullet, transform.position, Quaternion.identity) as GameObject;
			gO.GetComponent<bullet_scr>().angle = (transform.localEulerAngles.z-240)-30;
		}
		else
		{
			count--;
		}
	}
}
