/*
 * Spins at a random 4 to 6 degrees per frame, in a random direction and from a random start angle.
 * Every fifth frame it swaps color1 and color2 between itself and its Block child.
 */
using UnityEngine;

public class blade_scr : MonoBehaviour 
{
	public Color color1;
	public Color color2;
	
	GameObject child;
	
	int colorToggle;
	
	float rotationSpeed = 5;
	
	int count;
	
	void Start()
	{
		child = transform.Find("Block").gameObject;
		
		transform.localEulerAngles += new Vector3(0f, 0f, Random.Range(0, 360));
		
		rotationSpeed = Random.Range(4, 7);
		
		// Rolls of 51 to 99 out of 0 to 99 reverse the spin, so 49% of blades turn the other way.
		if(Random.Range(0, 100) > 50)
		{
			rotationSpeed *= -1f;
		}
	}

	void Update()
	{
		transform.localEulerAngles += new Vector3(0f, 0f, rotationSpeed);
		
		if(count < 0)
		{
			// Reset to 3, count reaches -1 after four more frames, so a swap happens every fifth
			// frame.
			count = 3;
			
			if(colorToggle == 1)
			{
				colorToggle = 0;
				
				child.GetComponent<Renderer>().material.color = color2;
				GetComponent<Renderer>().material.color = color1;
			}
			
			else if(colorToggle == 0)
			{
				colorToggle = 1;
				
				child.GetComponent<Renderer>().material.color = color1;
				GetComponent<Renderer>().material.color = color2;
			}
		}
		
		else
		{
			count--;
		}
	}
}
