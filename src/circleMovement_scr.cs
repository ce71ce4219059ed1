using UnityEngine;

/// <summary>
/// Moves an object in a circle around its starting local position while spinning it and switching
/// between two colors.
/// </summary>
public class circleMovement_scr : MonoBehaviour {

    public float speed;
    public float range;
    public float rotateSpeed;

    //colors
    public Color color1;
    public Color color2;

    private Vector3 startPos;
    private float angle = 0.0f;

    //color change count
    private int count = 0;
    private int colorToggle = 1;

	// Use this for initialization
	void Start () 
    {
        //making speeds and range random
        range *= Random.Range(0.7f, 1.3f);
        // Gives each object a random direction, so some circle clockwise and others
        // counterclockwise.
        if(Random.Range(0,100) > 50)
        {
            speed *= Random.Range(0.8f, 1.2f);
        }
        else
        {
            speed *= -Random.Range(0.8f, 1.2f);
        }
        // The spin direction is picked separately from the circle direction, so the two can
        // differ.
        if (Random.Range(0, 100) > 50)
        {
            rotateSpeed *= Random.Range(0.8f, 1.2f);
        }
        else
        {
            rotateSpeed *= -Random.Range(0.8f, 1.2f);
        }

        //saving start (local) pos
        startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () 
    {
        //color change
        if (count < 0)
        {
            //reset count
            count = 3; //wait this many frames before color change

            //color change algorithm
            if (colorToggle == 1)
            {
                // Because count is reset to 3 and only switches below zero, the color changes
                // every fifth frame.
                colorToggle = 0;
                GetComponent<Renderer>().material.color = color1;
            }
            else if (colorToggle == 0)
            {
                colorToggle = 1;
                GetComponent<Renderer>().material.color = color2;
            }
        }
        else
        {
            count--;
        }

        //rotate local
        transform.localEulerAngles += new Vector3(0, 0, rotateSpeed);

        //move object in a circle
        angle += speed;
        // The angle is in degrees, so a speed of 2 makes a full circle in 180 frames, whatever the
        // frame rate.
        transform.localPosition = new Vector3(startPos.x + Mathf.Cos(angle * Mathf.Deg2Rad) * range, startPos.y + Mathf.Sin(angle * Mathf.Deg2Rad) * range, startPos.z);
	}
}
