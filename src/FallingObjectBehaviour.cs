using UnityEngine;

/// <summary>
/// Container of one falling object in the spawning falling-object games. It falls at fallSpeed;
/// touching the bowl hands it to the controller's OnCollission, which judges the catch, and
/// reaching the BoogerGoneTrigger removes it.
/// </summary>
public class FallingObjectBehaviour : MonoBehaviour
{
    public float fallSpeed = 300f;

    private GameObject _containedObject;
    private bool _caught;

    /// <summary>
    /// The bowl type the contained object belongs in.
    /// </summary>
    public BoogerType expectedBooger;

    public BaseFallingObjectGameController Painter { get; set; }

    public GameObject containedObject
    {
        get
        {
            return _containedObject;
        }
        set
        {
            _containedObject = value;
            BoogerBaseBehaviour content = value == null ? null : value.GetComponent<BoogerBaseBehaviour>();
            if (content != null)
            {
                expectedBooger = content.boogerType;
            }
        }
    }

    private void Start()
    {
        // A container placed for the intro's first catch is not spawned, so it finds its game itself.
        if (Painter == null)
        {
            Painter = FindObjectOfType<BaseFallingObjectGameController>();
        }
    }

    private void Update()
    {
        if (!_caught)
        {
            transform.localPosition += Vector3.down * fallSpeed * Time.deltaTime;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "BoogerGoneTrigger")
        {
            Destroy(gameObject);
            return;
        }
        TryCatch(other.gameObject);
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        TryCatch(other.gameObject);
    }

    /// <summary>
    /// A container is judged on its first touch of the bowl only.
    /// </summary>
    private void TryCatch(GameObject other)
    {
        if (_caught || other.GetComponentInParent<BaseBowlBehaviour>() == null || Painter == null)
        {
            return;
        }
        _caught = true;
        Painter.SendMessage("OnCollission", this);
        Destroy(gameObject, 1f);
    }
}
