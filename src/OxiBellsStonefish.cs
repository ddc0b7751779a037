/*
 * A stonefish swims across the grid's bottom row after each grid update. When GridDone is
 * broadcast, it checks whether that row holds bells. If the row is empty, it broadcasts
 * FishArrived at once. Otherwise it waits half a second, speeds up towards a far offscreen point,
 * turns round, slows towards the near point on that side, and then broadcasts FishArrived. Any
 * grid bell it touches on the way is destroyed, and touching an Oxi bell starts the delayed
 * clear-down of the whole grid with a losing result.
 */
using System.Collections;
using UnityEngine;
using Lornevel;

public class OxiBellsStonefish : MonoBehaviour
{
    public Transform LeftPoint;
    public Transform RightPoint;
    public Transform FarLeftPoint;
    public Transform FarRightPoint;
    Vector3 _endPos;
    Vector3 _startPos;
    Vector3 _offsceenEndPos;
    Vector3 _offscreenStartPos;
    /// <summary>
    /// True means the next leg is the accelerating run towards the offscreen point, not the slowing
    /// return.
    /// </summary>
    bool _moveOffScreen = true;
    bool _isCrossing;
    float _speed;
    float _acceleration = 2.0f;
    float _maxSpeed = 6.0f;
    float _startSpeed = 1.0f;
    WaitForSeconds _swimDelay;

    Animator _animator;

    /// <summary>
    /// The grid is 13 rows high, so 12 is its last row; RowHasBells(12) scans grid indices 252 to
    /// 272.
    /// </summary>
    int _currentRow = 12;

    void Awake()
    {
        _animator = GetComponentInChildren<Animator>();

        transform.Rotate(0, 180.0f, 0);

        // The listener is removed in OnDestroy so the broadcast never reaches a destroyed fish.
        Messenger.AddListener(OxiBellsMessages.GridDone, CrossField);

        _startPos = RightPoint.position;
        _endPos = LeftPoint.position;

        _offscreenStartPos = FarRightPoint.position;
        _offsceenEndPos = FarLeftPoint.position;

        _swimDelay = new WaitForSeconds(0.5f);
    }

    void Update()
    {
        if (_isCrossing)
        {
            if (_moveOffScreen)
            {
                transform.position = Vector3.MoveTowards(
                   transform.position,
                   _offsceenEndPos,
                   Time.deltaTime * _speed);

                if (_speed < _maxSpeed)
                {
                    _speed += _acceleration * Time.deltaTime;
                }

                // Exact equality can hold because MoveTowards lands on the target once the
                // remaining distance is within one step.
                if (transform.position == _offsceenEndPos)
                {
                    // Swapping the pair makes the next crossing run towards the opposite offscreen
                    // point.
                    Vector3 temp = _offscreenStartPos;
                    _offscreenStartPos = _offsceenEndPos;
                    _offsceenEndPos = temp;

                    _moveOffScreen = false;
                    transform.Rotate(0, 180.0f, 0);
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(
                  transform.position,
                  _endPos,
                  Time.deltaTime * _speed);

                if (_speed > 0.0f)
                {
                    _speed -= _acceleration * Time.deltaTime;
                }

                if (transform.position == _endPos)
                {
                    // Swapping the pair makes the next crossing end at the other near point.
                    Vector3 temp = _startPos;
                    _startPos = _endPos;
                    _endPos = temp;

                    _isCrossing = false;
                    _moveOffScreen = true;
                    _speed = 0.0f;

                    Messenger.Broadcast(OxiBellsMessages.FishArrived);
                }
            }
        }
    }

    IEnumerator DoWaitForSwim()
    {
        yield return _swimDelay;

        _isCrossing = true;
        _speed = _startSpeed;
    }

    void CrossField() //Ugly subscriber function to fish when the grid is isolated of all islands (action is delayed by start/swim)
    {
        if (OxiBellsController.Instance.Grid.RowHasBells(_currentRow))
        {
            StartCoroutine(DoWaitForSwim());
            _animator.SetTrigger("Swim");
            OxiBellsAudio.PlayOneShot(OxiBellsAudioClipName.FishSwim);
        }
        else
        {
            Messenger.Broadcast(OxiBellsMessages.FishArrived);
        }
    }

    void OnTriggerEnter(Collider c)
    {
        // CreateBell gives every grid bell this name.
        if (c.name == "GridBell")
        {
            if (c.gameObject.GetComponent<OxiBellsGridBell>().Color == OxiBellsColor.Oxi)
            {
                OxiBellsDestroyArgs args = new OxiBellsDestroyArgs(false);
                // OxiCleared false makes the delayed DestroyAllBells call end in GameOver rather
                // than CompleteLevel.
                OxiBellsController.Instance.Grid.WaitUntilDestroyAll(args);
                Destroy(c.gameObject);
            }
            else
            {
                // isFalling false makes a coloured bell pop in place, and its colour count is
                // lowered.
                OxiBellsController.Instance.Grid.DestroyBell(c.GetComponent<OxiBellsGridBell>(), false);
            }
        }
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(OxiBellsMessages.GridDone, CrossField);
    }
}
