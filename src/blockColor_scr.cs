/*
 * Sets the shared block material colour and publishes the music's loudness. Each frame it sums the
 * absolute values of 400 output samples from the UI camera's first AudioSource into the static
 * packagedInfo, which block_scr reads. After interval frames it starts easing the colour toward
 * the next entry of colors, wrapping at the end. Diffi 3 ties interval to levelManager_scr.level,
 * and Diffi 4 forces white.
 */
using UnityEngine;
using System.Collections.Generic;

public class blockColor_scr : MonoBehaviour 
{
	public static float packagedInfo;
	AudioSource musicTrack;

	public int interval;
	
	public float lerpSpeed;
	
	public List<Color> colors;
	int currColorPos;
	int count;
	int count2;
	bool run;
	
	public static float[] trackInfo = new float[400];
	
	void Start()
	{
		GetComponent<Renderer>().sharedMaterial.color = colors[0];
		
		musicTrack = GameObject.FindWithTag("UICamera").GetComponents<AudioSource>()[0];
	}

	void Update()
	{	
		if(PlayerPrefs.GetInt("Diffi") == 3)
		{
			if(levelManager_scr.level == 1)
			{
				interval = 150;
			}
			
			if(levelManager_scr.level == 2)
			{
				interval = 130;
			}
			
			if(levelManager_scr.level == 3)
			{
				interval = 100;
			}
			
			if(levelManager_scr.level == 4)
			{
				interval = 80;
			}
			
		}
		
		// The field is static and read by every block, so it must be zeroed before this frame's
		// sum.
		packagedInfo = 0f;
			
		musicTrack.GetOutputData(trackInfo, 0);
		
		for(int i = 0; i < trackInfo.Length; i++)
		{
			packagedInfo += System.Math.Abs(trackInfo[i]);
		}
	
		// A cycle works like this: count climbs past interval, the next colour is picked once, and
		// the lerp runs while count2 goes from 0 past interval, after which count restarts.
		if(count > interval)
		{
			if(!run)
			{
				currColorPos++;
				
				run = true;
				
				count2 = 0;
			}
			
			if(currColorPos > colors.Count-1)
			{
				currColorPos = 0;
			}
			
			GetComponent<Renderer>().sharedMaterial.color = Color.Lerp(GetComponent<Renderer>().sharedMaterial.color, colors[currColorPos], lerpSpeed);
			
			if(count2 > interval)
			{
				count = 0;
				
				run = false;
			}
			
			else
			{
				count2++;
			}
			
		}
		
		else
		{
			count++;
		}
		
		if(PlayerPrefs.GetInt("Diffi") == 4)
		{
			GetComponent<Renderer>().sharedMaterial.color = Color.white;
		}
	}
	
	/// <summary>
	/// Pushes count past interval so the next Update moves to the next colour at once.
	/// </summary>
	public void Reset()
	{
		count = interval+1;
		run = false;
	}
}
