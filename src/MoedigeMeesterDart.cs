/*
 * Drives one thrown dart. The spawner must set _wheel and _targetPos before its first Update.
 * While "shoot" plays, the dart is pulled toward the target and shrunk. When the animation ends it
 * plays "hit", scores by raycast and snaps into place. It then stays on the wheel for _fallAfter
 * seconds, or until a level reset, and falls off.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoedigeMeesterDart : MonoBehaviour {
	public Transform _wheel;
	public Vector3 _targetPos {get;set;}
	public Transform _bonusEffect;
	public AudioClip _audioHit;
	public AudioClip _audioBullseye;
	public AudioClip _audioMiss;
	public Vector3 _targetScale = new Vector3(0.6f, 0.6f, 0.6f);
	public float _fallAfter = 5f;
	public bool _hit {get;set;}
	
	// Update is called once per frame
	void Update () {

		if (!_hit)
		{
			if (this.gameObject.GetComponent<Animation>().IsPlaying ("shoot"))
			{
				// act sucking towards the wall based on time passed, not frame time
				transform.position -= new Vector3((transform.position.x-_targetPos.x)*Time.deltaTime*10f,
				                                  (transform.position.y-_targetPos.y)*Time.deltaTime*20f,
				                                  0);
				transform.localScale = Vector3.Slerp(transform.localScale, _targetScale, Time.deltaTime*5f);
			}

			else
			{
				this.gameObject.GetComponent<Animation>().Play("hit");
				_hit = true;
				// The raycast uses the dart's position at the end of the animation, before it is
				// snapped onto _targetPos.
				checkHit();
				transform.position = new Vector3(_targetPos.x, _targetPos.y, transform.position.z);
				transform.localScale = _targetScale;
			}
		}
		else
		{
			if (_fallAfter > 0)
			{
				_fallAfter -= Time.deltaTime;

				// This also parents a dart whose raycast hit nothing, so it turns with the wheel
				// until it falls.
				if (transform.parent != _wheel.transform)
				{
					transform.parent = _wheel.transform;
				}

				if (_wheel.GetComponent<MoedigeMeester>()._resetLevel)
				{
					// On a level reset, stuck darts drop at once.
					_fallAfter = 0;
				}

			}
			else
				fallOff();

		}
	}

	public void checkHit()
	{
		RaycastHit hit;

		if (Physics.Raycast (this.transform.position, Vector3.forward*-2, out hit)) 
		{
			MoedigeMeesterTarget target = hit.collider.gameObject.GetComponent<MoedigeMeesterTarget>();
			if (target != null)
			{
				// IsHit keeps a target that is still shrinking from scoring twice.
				if (!target.IsHit) 
				{
					target.Hit();
					Transform bonus = (Transform) Instantiate(_bonusEffect, transform.position, Quaternion.identity);
					bonus.localEulerAngles = new Vector3(0,180,(float) Random.Range(-30,30));
					bonus.position += Vector3.forward * 2; //make sure that bonus are in front of everything
					float score;
					// The distance is measured in hundredths, rounded. 0.004 gives 0 for a
					// bullseye, 0.012 gives 1 for great, and anything more is good. The points are
					// then multiplied by the level: a level 2 bullseye gives 40*2 = 80.
					int distance = (int) Mathf.Round(Vector2.Distance(transform.position, hit.collider.transform.position)*100);
					if (distance == 0) // bullseye?
					{
						score = MoedigeMeesterTarget.BullseyeScore*_wheel.GetComponent<MoedigeMeester>()._level;
						bonus.GetComponent<Renderer>().material.color = new Color(1f, 1f, 0, 1f);
						bonus.localScale *= 1.5f;
						GetComponent<AudioSource>().PlayOneShot(_audioBullseye, AudioListener.volume);
					}
					else if (distance == 1)
					{
						score = MoedigeMeesterTarget.GreatScore*_wheel.GetComponent<MoedigeMeester>()._level;
						bonus.GetComponent<Renderer>().material.color = new Color(1f, 0.8f, 0, 1f);
						bonus.localScale *= 1.2f;
					}
					else 
					{
						score = MoedigeMeesterTarget.GoodScore*_wheel.GetComponent<MoedigeMeester>()._level;
						bonus.GetComponent<Renderer>().material.color = new Color(1f, 0.6f, 0, 1f);
					}
					_wheel.GetComponent<MoedigeMeester>().AddScore((int)score);
					bonus.GetComponent<TextMesh>().text = score.ToString();
					transform.parent = _wheel.transform;
					GetComponent<AudioSource>().PlayOneShot(_audioHit, AudioListener.volume);
				}
			}
			else
			{
				// Hitting "Victim" costs a try and shows a pain face. "Wheel" sticks the dart on
				// the wheel, and anything else counts as a miss.
				if (hit.collider.tag == "Victim")
				{
					fallOff();
					_wheel.GetComponent<MoedigeMeester>()._tries--;
					_wheel.GetComponent<MoedigeMeester>()._GUItries.GetComponent<Text>().text = _wheel.GetComponent<MoedigeMeester>()._tries.ToString();
					_wheel.Find("faceIdle").GetComponent<MoedigeMeesterFace>().LookPainFull();
				}
				else if (hit.collider.tag == "Wheel")
				{
					transform.parent = _wheel.transform;
					GetComponent<AudioSource>().PlayOneShot(_audioHit, AudioListener.volume);
				}
				else
				{
					fallOff();
					GetComponent<AudioSource>().PlayOneShot(_audioMiss, AudioListener.volume);
				}
			}
		}
	}

	public void fallOff()
	{
		this.gameObject.GetComponent<Animation>().Play("fall");
		transform.parent = null;
		this.transform.gameObject.AddComponent<MoedigeMeesterFall>();
		// Only this component is destroyed, which stops its Update; MoedigeMeesterFall moves the
		// object from here on and destroys it.
		Destroy(this);
	}
}
