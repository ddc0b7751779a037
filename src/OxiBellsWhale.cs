/*
 * Moves the object linearly between two cached points over moveTime seconds via iTween, turning it
 * 180 degrees each crossing and swapping endpoints so the next call goes back.
 */
using UnityEngine;

public class OxiBellsWhale : MonoBehaviour
{

    public Transform leftPoint;
    public Transform rightPoint;
    public float moveTime = 20;

    Vector3 _source;
    Vector3 _target;

    void Awake()
    {
        _source = leftPoint.position;
        _target = rightPoint.position;
    }

    public void CrossField()
    {
        transform.Rotate(0, 180, 0);
        iTween.MoveTo(gameObject, iTween.Hash("position", _target, "time", moveTime, "easetype", iTween.EaseType.linear));
        // Since it will reappear
        Vector3 tmp = _source;
        _source = _target;
        _target = tmp;
    }
}
