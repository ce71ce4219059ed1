/*
 * Flashes a level-up marker: on every sixth frame the child named Circle swaps between color1 and
 * color2, and this object's material takes a random mid colour between 0.4 and 0.8 per channel.
 */
using UnityEngine;

public class levelUp_scr : MonoBehaviour {

    public Color color1;
    public Color color2;

    private GameObject child;

    private int colorToggle;
    private int count;

	// Use this for initialization
	void Start () {
        // Needs a child named Circle.
        child = transform.Find("Circle").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
        // count runs from 4 down to -1, so a swap happens once every six frames. It starts at 0,
        // so the first swap comes on the second frame, using color1.
        if (count < 0)
        {
            count = 4;
            if (colorToggle == 1)
            {
                colorToggle = 0;
                child.GetComponent<Renderer>().material.color = color2;
                GetComponent<Renderer>().material.color = new Color(Random.Range(0.4f, 0.8f), Random.Range(0.4f, 0.8f), Random.Range(0.4f, 0.8f), 1);
            } else if (colorToggle == 0)
            {
                colorToggle = 1;
                child.GetComponent<Renderer>().material.color = color1;
                GetComponent<Renderer>().material.color = new Color(Random.Range(0.4f, 0.8f), Random.Range(0.4f, 0.8f), Random.Range(0.4f, 0.8f), 1);
            }
        } else
        {
            count--;
        }
    }
}
