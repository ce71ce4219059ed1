/*
 * Places this object on a circle around the Player-tagged object, pointing toward the nearest
 * Hexagon-tagged object, and hides it when that target is closer than 15 units.
 */
using UnityEngine;
using System.Collections.Generic;

public class Pointer_scr : MonoBehaviour {

	float angle;
  float distance;
	GameObject player;
  List<GameObject> target = new List<GameObject>();
  Vector2 targetPos;
  int count = -1;
	void Start () {
		player = GameObject.FindWithTag("Player");
	}

	void Update () {
    if(count < 0)
    {
      // count is set back to -1, so this refresh runs every frame.
      count = -1;
      GameObject[] hexagons = GameObject.FindGameObjectsWithTag("Hexagon");
      for(int i = 0; i < hexagons.Length; i ++)
      {
        if(!target.Contains(hexagons[i]))
        {
          target.Add(hexagons[i]);
        }
      }
      // Swapping whenever target[i] is nearer than target[j] moves nearer hexagons toward the
      // front, so target[0] is taken as nearest. Destroyed objects compare equal to null and are
      // removed.
      for(int i = 0; i < target.Count; i++)
      {
        for(int j = 0; j < target.Count; j++)
        {
          if(target[i] == null)
          {
            target.RemoveAt(i);
          }else if(target[j] == null)
          {
            target.RemoveAt(j);
          }else
          {
            if(Vector2.Distance(target[i].transform.position, player.transform.position) < Vector2.Distance(target[j].transform.position, player.transform.position) )
            {
              GameObject change = target[i];
              target[i] = target[j];
              target[j] = change;
            }
          }
        }
      }
    }else{
      count--;
    }
    for(int i = 0; i < target.Count; i++)
    {
      if(target[i] == null)
      {
        target.RemoveAt(i);
      }
    }
    if(target.Count > 0)
    {
      targetPos = target[0].transform.position;
  		distance = Vector2.Distance(player.transform.position, targetPos);
  		angle = Mathf.LerpAngle(angle, (Mathf.Atan2(targetPos.y-player.transform.position.y, targetPos.x-player.transform.position.x) * Mathf.Rad2Deg), 0.1f);
  		// Radius shrinks with distance, 8 * (1 - d/100) clamped to 2 to 8: d 0 gives 8, d 50 gives
  		// 4, d 100 or more gives 2.
  		transform.position = player.transform.position + (new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad),Mathf.Sin(angle * Mathf.Deg2Rad),0) * Mathf.Clamp(8*Mathf.Clamp((1 - distance/100), 0, 1), 2, 8));
      transform.localEulerAngles = new Vector3(0,0,angle-90);
    }
		// distance starts at 0, so the pointer stays hidden until a target is measured; with no
		// targets it keeps the last distance.
		if(distance < 15)
		{
			GetComponent<Renderer>().enabled = false;
		}else{
			GetComponent<Renderer>().enabled = true;
		}
	}
}
