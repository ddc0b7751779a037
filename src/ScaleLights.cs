using UnityEngine;

/// <summary>
/// Makes the scale pulse around its start value with a sine wave whose frequency is raised by a
/// random 1 to 1.8 per object.
/// </summary>
public class ScaleLights : MonoBehaviour
{

	Vector3 Scale;
    float Rand;
    public float Size = 0.3f;
    public float frequency = 2.0f;
	
	// Use this for initialization
	void Start () {
        Rand = Random.Range(1.0f, 1.8f);
		Scale = transform.localScale;		
	}
	
	// Update is called once per frame
	void Update () {
		float fDeltaTime = Time.deltaTime; // FPS independence
		float optimeo = Time.time;
		// Adding sin × deltaTime integrates the wave, so scale swings by about Size / (frequency +
		// Rand) rather than by Size.
		Scale.x += Mathf.Sin((optimeo) * (frequency + Rand)) * fDeltaTime * Size;
		Scale.y += Mathf.Sin((optimeo) * (frequency + Rand)) * fDeltaTime * Size;
		Scale.z += Mathf.Sin((optimeo) * (frequency + Rand)) * fDeltaTime * Size;
		
		transform.localScale  = Scale;
	}
}
