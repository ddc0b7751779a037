/*
 * Moves the ball's CharacterController sideways at 7.5 units per second while an arrow key is
 * held, in the direction of the Horizontal axis; vertical speed builds by 9.81 per second while
 * airborne and resets on the ground, and all motion stops while the player is dead.
 */
using UnityEngine;

public class RillendeRidderPlayerBallMovement : MonoBehaviour {

    public CharacterController ball;
    private Vector3 MoveVector;
    private float speed = 7.5f;


    // Update is called once per frame
    void Update () {
        #region "Player movement"
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
        {
            // While a key is held but the axis still reads 0, the previous horizontal speed is
            // kept.
            if (Input.GetAxis("Horizontal") > 0)
            {
                MoveVector.x = speed;
            }
            else if (Input.GetAxis("Horizontal") < 0)
            {
                MoveVector.x = -speed;  
            }
        }
        else
        {
            MoveVector.x = 0;
        }
        #endregion

        #region "Gravity" 
        if (ball.isGrounded)
        {             
            MoveVector.y = 0;
        }
        else
        {
            MoveVector.y -= 9.81f * Time.deltaTime;
        }
        #endregion

        if(RillendeRidderPlayerBallHealth.dead)
        {
            MoveVector = Vector3.zero;
        }

        // MoveVector is a velocity, so scaling by deltaTime gives this frame's displacement.
        ball.Move(MoveVector * Time.deltaTime);
	}
}
