/*
 * Destroys its own object when a 2D trigger from a collider carrying any listed tag enters it.
 */
using UnityEngine;

public class collisionDeath_scr : MonoBehaviour {

    public string[] tags;

    void OnTriggerEnter2D(Collider2D col)
    {
        for (int i = 0; i < tags.Length; i++)
        {
            if (col.tag == tags[i])
            {
                Destroy(gameObject);
            }
        }
    }
}
