/*
 * Turns the actor's head bone toward the player while the player is near and in front, easing in
 * and out. Target lazily caches the player transform and an eye-height offset. LateUpdate, which
 * runs after animation, advances a 0–1 blend and aims the head at a point between its own up axis
 * and that eye point.
 */
using Lornevel;
using UnityEngine;

[RequireComponent(typeof(ActorInfo))]
public sealed class NPCTurnHead : MonoBehaviour
{
    public float fovDistance = 3.0f;
    public float fovAngle = 60.0f;
    public float tweenSpeed = 1.0f;
    public float tweenBackSpeed = -10;
    public Vector3 offsetRotation = new Vector3(180, 90, 90);
    public bool invertLocalYUp;
    
    private Vector3 lookOffset;
    private static readonly Vector3 up = Vector3.up;

    private float tweenTime;

    private Transform target;
    private Transform head;
    
    void Start ()
	{
	    var info = GetComponent<ActorInfo>();
        head = info.HeadBone;
	}

    Transform Target
    {
        get
        {
            if (target == null && MonoSingleton<GameController>.Instance.HasPlayer)
            {
                target = MonoSingleton<GameController>.Instance.Player.transform;
                
                var controller = MonoSingleton<GameController>.Instance.PlayerController.CharacterController; 
                // This is the eye height above the player's pivot. A controller height of 2 at
                // scale 1 gives a y offset of 1.8.
                lookOffset = new Vector3(0, controller.height * target.localScale.y - 0.2f, 0);
            }
            return target;
        }
    }

    bool CanSeeTarget
    {
        get
        {
            return Target.gameObject.activeSelf && 
                Vector3.Distance(Target.position, transform.position) <= fovDistance &&
                Vector3.Angle(Target.position - transform.position, transform.forward) < fovAngle;
        }
    }

    void LateUpdate ()
	{
		if (head == null || Target == null)
		{
		    return;
		}

        // The blend grows by tweenSpeed per second while the player is seen and moves by
        // tweenBackSpeed otherwise. With the defaults it reaches 1 after one second and falls back
        // to 0 in 0.1 seconds.
        tweenTime = Mathf.Clamp(tweenTime + Time.deltaTime * (CanSeeTarget ? tweenSpeed : tweenBackSpeed), 0, 1);
        var upVec = head.up;
	    var worldPos = head.position + (invertLocalYUp ? -upVec : upVec);
        // At a blend of 0 this equals worldPos, so the head keeps looking along its own axis.
        var targetLook = (Target.position + lookOffset - worldPos) * tweenTime + worldPos;

        head.LookAt(targetLook, up);
        head.Rotate(offsetRotation);
    }
}
