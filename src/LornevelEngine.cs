/*
 * Holds scene references to the engine parts, the working-engine object and the gearbox rotator,
 * with no behaviour of its own.
 */
using UnityEngine;
using Lornevel;

public class LornevelEngine : MonoBehaviour
{
    public MotorPartBehaviour[] engineParts;
    public GameObject engineWorking;
    public AutoRotateObjectLocal gearboxRotator;
}
