/*
 * Marks the left and right edges used to place environment pieces end to end.
 */
using UnityEngine;

public class DeVliegendeVogelEnvironmentPiece : MonoBehaviour
{
    public Transform leftBorder;
    public Transform rightBorder;
}
