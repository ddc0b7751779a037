/*
 * Opens an oyster when a nearby player clicks it. It triggers the open animation, plays a clip at
 * a random pitch and shows a random prop copied from a pool. After three seconds it removes the
 * prop and accepts clicks again.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;

public class HydiraCaveOyster : MonoBehaviour, IPointerClickHandler
{
    private const string openTrigger = "OysterOpen";
    
    public float interactionDistance = 3;
    public AudioClip openClip;
    public float variablePitchRange = 0.5f;
	
    public Transform propPoolParent;
    public Transform propTargetPosition;

    /// <summary>
    /// One cached wait object, reused by every opening.
    /// </summary>
    private WaitForSeconds _oysterOpenTime = new WaitForSeconds(3);

    private AudioSource _source;
    private SoundEffect _effect;
    private Animator _animator;
    private Collider _collider;
    private bool _isAnimating;
    
    private void Start()
    {
        _source = gameObject.AddComponent<AudioSource>();
        _effect = gameObject.AddComponent<SoundEffect>();
        _animator = gameObject.GetComponentInChildren<Animator>();
        _collider = GetComponent<Collider>();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        var playerDistance = Vector3.Distance(MonoSingleton<GameController>.Instance.Player.transform.position, transform.position);
        // _isAnimating blocks a second opening until the current one has finished.
        if (!_isAnimating && playerDistance <= interactionDistance)
        {
            StartCoroutine(OpenPortrait());
            Actions.PressedButtonAction("openedoyster");
        }
    }

    private IEnumerator OpenPortrait()
    {
        _isAnimating = true;
        yield return null;
        // The collider stays off during the opening so the oyster cannot be clicked again.
        _collider.enabled = false;
        _animator.SetTrigger(openTrigger);
        if (openClip != null)
        {
            _effect.SyncWithGameVolume();
            _source.clip = openClip;
            // Pitch is centred on 1 across variablePitchRange. With 0.5, a Random.value in [0,1]
            // gives a pitch from 0.75 to 1.25.
            _source.pitch = 1 - variablePitchRange*0.5f + Random.value*variablePitchRange;
            _source.Play();
        }

        var spawnProp = propTargetPosition != null && propPoolParent != null;
        Transform instanciatedProp = null;
        if (spawnProp)
        {
            var poolSize = propPoolParent.transform.childCount;
            // The integer Random.Range excludes its upper bound, so any child index from 0 to
            // poolSize - 1 can be chosen.
            var chosen = propPoolParent.transform.GetChild(Random.Range(0, poolSize));
            instanciatedProp = Instantiate(chosen.gameObject).transform;
            instanciatedProp.SetParent(propTargetPosition);
            // The chosen child's local transform is copied under propTargetPosition before
            // unparenting. The copy therefore sits at the same offset from the target as the
            // original has in the pool, and keeps that world pose once detached.
            instanciatedProp.transform.localPosition = chosen.localPosition;
            instanciatedProp.transform.localRotation = chosen.localRotation;
            instanciatedProp.transform.localScale = chosen.localScale;
            instanciatedProp.SetParent(null);
        }
        yield return _oysterOpenTime;
        if (spawnProp)
        {
            Destroy(instanciatedProp.gameObject);
        }
        _collider.enabled = true;

        _isAnimating = false;
    }
}
