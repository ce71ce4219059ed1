/*
 * Makes a score text pulse with the game's audio. Each frame it sums absolute output samples,
 * scales and tilts the text in proportion, and destroys the object once life runs out. Start picks
 * a random grey and per-particle strengths for the swell and the tilt.
 */
using UnityEngine;

public class scoreParticle_scr : MonoBehaviour {

    public float speed;
    public int detail = 500;
    public float minValue = 1;
    public float amplitude = 0.1f;
    public float lerpSpeed = 0.2f;
    public int life = 200;

    private float randomAmplitude;
    private float randomAmplitudeA = 1;

    private Vector3 startScale;
    private Vector3 startAngle;

    private bool angleRotate;
    private int dirX;
    private int dirA;

	// Use this for initialization
	void Start () {
        startScale = transform.localScale;
        startAngle = transform.localEulerAngles;

        // Swell strength is 1 to 3 per particle, so particles grow by different amounts to the
        // same sound.
        randomAmplitude = Random.Range(1.0F, 3.0F);
        randomAmplitudeA = Random.Range(-3.0f, 3.0f);

        float rand = Random.Range(0.6f, 1.0f);
        GetComponent<TextMesh>().color = new Color(rand, rand, rand, 1);

    }
	
	// Update is called once per frame
	void Update () {
        // Counts frames: with life 200, Destroy runs on the 202nd Update.
        if (life < 0)
        {
            Destroy(gameObject);
        }
        else
        {
            life--;
        }

        float[] samples = new float[detail];

        // Reads channel 0 of the listener's output, and the sum of absolute values below serves as
        // a rough loudness.
        AudioListener.GetOutputData(samples, 0);

        float sum = 0;

        for (int i = 0; i < samples.Length; i++)
        {
            sum += Mathf.Abs(samples[i]);
        }

        // randomAmplitudeA can be negative, so particles tilt either way, turning the short way round.
        transform.localEulerAngles = new Vector3(startAngle.x, startAngle.y, Mathf.LerpAngle(transform.localEulerAngles.z, sum * amplitude * randomAmplitudeA*10 + startAngle.z, lerpSpeed));

        // The scale target adds sum * amplitude * randomAmplitude to the start x and y: sum 5,
        // amplitude 0.1 and strength 2 add 1. Z stays at its start value.
        transform.localScale = Vector3.Lerp(transform.localScale, new Vector3(sum * amplitude * randomAmplitude + startScale.x, sum * amplitude * randomAmplitude + startScale.y, startScale.z), lerpSpeed);
    }
}
