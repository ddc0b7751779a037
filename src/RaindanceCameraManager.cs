/*
 * Moves the camera along short pans that change on the beat. Each pan is a begin and end Transform
 * plus a list of follow-up pan indices. On every nrOfBeatsPerPan-th beat the camera jumps to the
 * begin point of a random follow-up pan. Every frame it drifts at a fixed speed along the
 * normalized begin-minus-end direction. While feedback mode is on, the camera is pinned to a
 * feedback transform instead, and switching feedback off only takes effect at the next pan change.
 */
using UnityEngine;
using Lornevel;

[System.Serializable]
public class RaindancePanData
{
    public string name;
    public int[] followUpPanIds;
    public Transform begin;
    public Transform end;
}

public class RaindanceCameraManager : MonoBehaviour {

    private const float _speed = 0.4f;
    private const float _rotationSpeed = 1.2f;

    public RaindancePanData[] panData;
    public Camera mainCam;
    public Transform feedBackTransform;
    public int nrOfBeatsPerPan;

    // the currently selected Pan starting and ending points
    private RaindancePanData _currentPan;
    private Vector3 _direction;
    private Vector3 _rotationDirection;
    private int _beatCounter;
    private bool _isInFeedbackPos;
    private bool _mustSwitchToPanTransform;
    private Transform _panningTransform;


    private void Awake()
    {
        Messenger.AddListener(RaindanceMessages.BeatHit, ChangePan);
        // take the first of the pan array, read its begin and end transform and have the camera travel backwards to it.
        _currentPan = panData[0];
        mainCam.transform.position = _currentPan.begin.position;
        mainCam.transform.rotation = _currentPan.begin.rotation;
        // The direction points from end toward begin, so starting at begin the camera moves away
        // from the end point; being normalized, only _speed sets the rate, 0.4 units per second.
        _direction = (_currentPan.begin.position - _currentPan.end.position).normalized;
        // The Euler angle difference is normalized to a unit vector, so the camera turns about 1.2
        // degrees per second in total, split over the axes in proportion to that difference.
        _rotationDirection = (_currentPan.begin.rotation.eulerAngles - _currentPan.end.rotation.eulerAngles).normalized;
        // This is the camera's own transform, so the per-frame translate and rotate act on the
        // camera directly.
        _panningTransform = mainCam.transform;
    }

	private void Update ()
    {
        _panningTransform.Translate(_direction * _speed * Time.deltaTime, Space.World);
        _panningTransform.Rotate(_rotationDirection * _rotationSpeed * Time.deltaTime);
        // In feedback mode the camera is put back on the feedback transform after each frame's
        // drift, so it holds still there.
        if(_isInFeedbackPos)
        {
            mainCam.transform.position = feedBackTransform.position;
            mainCam.transform.rotation = feedBackTransform.rotation;
        }
        else
        {
            mainCam.transform.position = _panningTransform.position;
            mainCam.transform.rotation = _panningTransform.rotation;
        }
    }

    private void ChangePan()
    {
        // Counter 0 always switches pans; with nrOfBeatsPerPan 4, switches fall on beats 0, 4, 8
        // and so on. nrOfBeatsPerPan must be above zero for the modulo.
        if (_beatCounter % nrOfBeatsPerPan == 0)
        {
            int[] followUpIds = _currentPan.followUpPanIds;

            // Range with int arguments excludes the maximum, so any entry of followUpPanIds can be
            // picked; each id must be a valid index into panData.
            int newId = followUpIds[UnityEngine.Random.Range(0, followUpIds.Length)];

            _currentPan = panData[newId];

            mainCam.transform.position = _currentPan.begin.position;
            mainCam.transform.rotation = _currentPan.begin.rotation;
            _direction = (_currentPan.begin.position - _currentPan.end.position).normalized;
            _rotationDirection = (_currentPan.begin.rotation.eulerAngles - _currentPan.end.rotation.eulerAngles).normalized;

            // A request to leave feedback mode is held until here, so the camera comes back at the
            // start of a fresh pan.
            if(_mustSwitchToPanTransform)
            {
                _isInFeedbackPos = false;
                _mustSwitchToPanTransform = false;
            }
        }
        _beatCounter++;
    }


    private void OnDestroy()
    {
        Messenger.RemoveListener(RaindanceMessages.BeatHit, ChangePan);
    }

    /// <summary>
    /// Entering feedback applies at once; leaving is only flagged and carried out at the next pan
    /// switch in ChangePan.
    /// </summary>
    public void SetCameraToFeedback(bool isInFeedback)
    {
        if(isInFeedback)
        {
            _isInFeedbackPos = true;
        }
        else
        {
            _mustSwitchToPanTransform = true;
        }
    }
}
