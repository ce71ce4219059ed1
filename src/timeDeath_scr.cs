using UnityEngine;

/// <summary>
/// Destroys the object after lifetime frames, but never while the game is paused.
/// </summary>
public class timeDeath_scr : MonoBehaviour {

    public int lifetime;

    // Update is called once per frame
    void Update()
    {

        // Keeps counting down during pause, so a lapsed object goes as soon as play resumes.
        lifetime--;
        if (lifetime < 0 && !UI_scr.paused)
        {
            Destroy(gameObject);
        }
    }
}
