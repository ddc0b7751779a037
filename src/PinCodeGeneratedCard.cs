/*
 * Drives a card that shows one pin combination on a screen and shatters it on demand. Start dims
 * the screen, shows the intact pieces and hides the broken rigidbodies, and SetPin fills in the
 * symbol, colour, number and letter. Explode swaps the intact pieces for the broken ones, throws
 * them with random forces, plays layered glass sounds and destroys the card two seconds later.
 */
using System.Collections;
using System.Linq;
using Lornevel;
using UnityEngine;
using UnityEngine.UI;


public class PinCodeGeneratedCard : MonoBehaviour {


	private Rigidbody rigid;
    public float positionalForceMagnitude = 1f;
    public float forwardForceMagnitude = 1f;
    public float upForceMagnitude = 1f;
	
	[Range(0,1)]
	public float glassBreakVolume = 1f;

    public GameObject screen;
    public GameObject[] intact;
    public Rigidbody[] broken;

    public Image symbolImage;
    public Image colorImage;
    public Text numberField;
    public Text letterField;
	public Text pincodeLabel;

	public AudioClip[] glassBreakSounds;

	/// <summary>
	/// Shared by every element on the screen, and only its grey level changes, so alpha stays at 1.
	/// </summary>
	private Color screenMainColor = Color.white;

	// Use this for initialization
	void Start ()
    {
		rigid = GetComponent<Rigidbody>();

        SetScreenBrightness(0.5f);

        foreach (var g in intact)
        {
            g.SetActive(true);
        }
        foreach (var b in broken)
        {
            b.gameObject.SetActive(false);
        }
    }

    public void SetPin(Sprite symbol, Sprite color, int number, string letter)
    {
        symbolImage.sprite = symbol;
        colorImage.sprite = color;
        numberField.text = number.ToString();
        letterField.text = letter;
	}

	public void SetScreenBrightness(float brightness)
	{
		screenMainColor.r = screenMainColor.g = screenMainColor.b = brightness;

		// Reading material gives this renderer its own copy of the material, so other objects that
		// share it keep their colour.
		screen.GetComponent<Renderer>().material.SetColor("_Color", screenMainColor);
		symbolImage.color = screenMainColor;
		colorImage.color = screenMainColor;
		numberField.color = screenMainColor;
		letterField.color = screenMainColor;
		pincodeLabel.color = screenMainColor;
	}

    public void Explode()
    {
        StartCoroutine(DoExplode());
    }
    IEnumerator DoExplode()
    {
        foreach (var g in intact)
        {
            g.SetActive(false);
        }
        Destroy(rigid);

	    PlaySound();

        foreach(var b in broken)
        {
            b.gameObject.SetActive(true);
            b.GetComponent<CustomPhysicsGravity>().enabled = true;

            // Random.value lies in 0..1 and scales the push back and up, so each shard gets a
            // different strength.
            b.AddForce((Vector3.back * forwardForceMagnitude + Vector3.up * upForceMagnitude) * Random.value);
            b.AddForceAtPosition(GetRandomVector() * positionalForceMagnitude, GetRandomVector(), ForceMode.VelocityChange);
        }

        yield return new WaitForSeconds(2f);

        Destroy(gameObject);
    }

	void PlaySound()
	{
		float[] glassBreakTimes = new float[glassBreakSounds.Length];
		int length = this.glassBreakSounds.Length;
		for (int i = 0; i < length; i++) {
			glassBreakTimes[i] = Random.value;
		}
		// The sorted random cut points split the volume between the sounds. For example, values
		// 0.7, 0.2 and 0.5 are sorted to 0.2, 0.5 and 0.7, which gives volumes of 0.2, 0.3 and 0.2
		// that add up to the largest value.
		float[] sortedGlassBreakTimes = glassBreakTimes.OrderBy(i => i).ToArray();
		float remainingVolume = 0f;
		for (int i = 0; i < length; i++) {
			float volume = sortedGlassBreakTimes[i] - remainingVolume;
			remainingVolume = sortedGlassBreakTimes[i];
			// Each sound gets its own source on this object, and these sources go away when
			// DoExplode destroys the object.
			AudioSource glassBreakSource = this.gameObject.AddComponent<AudioSource>();
			glassBreakSource.volume = MonoSingleton<GameController>.Instance.SoundEffectsMan.Volume * this.glassBreakVolume * volume;
			glassBreakSource.clip = this.glassBreakSounds[i];
			glassBreakSource.pitch = 0.9f + Random.value * 0.2f;
			glassBreakSource.Play();
		}
	}

    Vector3 GetRandomVector()
    {
        // One random value feeds all three axes, so r = 0.25 yields (-0.5, -0.5, -0.5).
        return (Vector3.one * -1 + Vector3.one * 2 * Random.value);
    }

    public void DestroyRigidComponents()
    {
        // Relies on Start having cached rigid and on Explode not having destroyed it yet.
        rigid.GetComponent<CustomPhysicsGravity>().enabled = false;
        Destroy(rigid);
    }
}
