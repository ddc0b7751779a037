/*
 * Moves a bell that falls under fixed gravity from a random start velocity while its child spins.
 * After a random delay of 0.2 to 0.4 seconds the bell pops: the Pop trigger fires and the child
 * particle systems play. For Oxi bells in story mode, the bell's position is also sent to
 * OxiBellsController. Half a second after the pop the object is destroyed, and PopInPlace halts
 * the fall and restarts the delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OxiBellFallingBell : MonoBehaviour
{
    public Transform child;

    private bool _isFalling = true;
    private Vector3 _velocity;
    private const float gravity = -5f;
    private Animator _animator;
    private float _rotationSpeed;
    private const float xVelLowerLimit = -0.5f;
    private const float xVelUpperLimit = 0.5f;
    private const float yVelLowerLimit = 0f;
    private const float yVelUpperLimit = 1.5f;
    private const float rotationSpeedLowerLimit = -200f;
    private const float rotationSpeedUpperLimit = 200f;
    private float _minPopDelay = 0.2f;
    private float _maxPopDelay = 0.4f;
    private float _deathDelay = 0.5f;
    private Coroutine _popRoutine;

    public bool IsOxi { get; set; }

    void Awake()
    {
        _rotationSpeed = Random.Range(rotationSpeedLowerLimit, rotationSpeedUpperLimit);
        // With y between 0 and 1.5 and gravity of -5, a bell starting at 1.5 rises for 0.3 seconds
        // before it drops.
        _velocity = new Vector3(Random.Range(xVelLowerLimit, xVelUpperLimit), Random.Range(yVelLowerLimit, yVelUpperLimit), 0);
        _animator = GetComponent<Animator>();
        // The particles are stopped here so that they play only when the bell pops.
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            ps.Stop();
        }
        _popRoutine = StartCoroutine(DoWaitUntilPop());
    }

    void Update()
    {
        if (_isFalling)
        {
            _velocity.y += gravity * Time.deltaTime;
            transform.Translate(_velocity * Time.deltaTime);
            // Only the child rotates, so the spin never turns the direction that Translate moves
            // the bell in.
            child.Rotate(0, 0, _rotationSpeed * Time.deltaTime);
        }
    }

    public void PopInPlace()
    {
        _isFalling = false;
        _velocity = Vector3.zero;
        // This replaces the pop timer begun in Awake with a new one.
        if (_popRoutine != null)
        {
            StopCoroutine(_popRoutine);
        }
        _popRoutine = StartCoroutine(DoWaitUntilPop());
    }

    private IEnumerator DoWaitUntilPop()
    {
        yield return new WaitForSeconds(Random.Range(_minPopDelay, _maxPopDelay));
		_animator.SetTrigger("Pop");
        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
        }
        if (IsOxi && OxiBellsController.Instance.isStoryMode)
        {
            OxiBellsController.Instance.SendOxiBellToUI(transform.position);
        }
        StartCoroutine(DoWaitUntilDeath());
    }

    private IEnumerator DoWaitUntilDeath()
    {
        yield return new WaitForSeconds(_deathDelay);
        gameObject.SetActive(false);
        Destroy(gameObject);
    }
}
