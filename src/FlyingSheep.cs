/*
 * Moves one sheep with a coroutine that runs every frame. While dragged it follows the mouse;
 * otherwise it steers toward Goal with a sine bob and grows or shrinks through ControlScale. Black
 * sheep head for BlackGoal and white ones for the nearest PossibleGoals entry. Reaching a goal, or
 * being dropped where the trigger callbacks found the bed or an open hatch, sets flags that shrink
 * the sheep, and at its smallest it swaps colour, scores, costs a life, respawns or is destroyed.
 * The SheepNet found in Start holds the CaughtASheep flag, which stops a second grab while one
 * sheep is held.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Rigidbody2D), typeof(Collider2D))]
public class FlyingSheep : MonoBehaviour
{
    public float Speed = 10f;
    /// <summary>
    /// maxUp and maxDown clamp the sheep's y position on every moving frame and also bound random
    /// goals; maxLeft and maxRight only bound random goals.
    /// </summary>
    public float maxUp = 180;
    public float maxDown = -160;
    const float maxLeft = -200;
    const float maxRight = 195;
    /// <summary>
    /// Nothing in this class reads it.
    /// </summary>
    const float degreesToRadians = Mathf.PI / 180;

    float minSpeedY = 25;
    float maxSpeedY = 125;

    private float speedY;
    private DreamsController controller;
    private float startTime;

    public bool IsActive { get; private set; }
    public Animator feetAnimator;
    public Animator sheepAnimator;
    public SheepNet net;

    //scaling
    const float scalingSpeed = 0.05f;
    /// <summary>
    /// The current uniform scale, changed by scalingSpeed once per ControlScale call, which is once
    /// per frame rather than per second.
    /// </summary>
    float scalingAmount = 1;
    public bool becomeBigger { get; set; }
    public bool becomeSmaller { get; set; }
    public bool needsToDie { get; set; }
    public bool needsToChangeState { get; set; }
    float maxScaling = 1;

    //dragging
    bool beDragged = false;
    Vector3 dragOffset;
    /// <summary>
    /// The trigger callbacks set and clear these; BeReleased reads them to decide what a drop does.
    /// </summary>
    bool _hatchIsColliding = false;
    bool _bedIsColliding = false;

    //bool for black sheep
    public bool IsBlack { get; set; }
    bool canFlyRandom { get; set; }

    [HideInInspector]
    public List<Transform> PossibleGoals;
    [HideInInspector]
    public Vector3 Goal { get; set; }

    //sometimes the sheep have specific other goals
    [HideInInspector]
    public Vector3 BlackGoal { get; set; }

    [HideInInspector]
    public List<Transform> whiteSpawnPoints;

    Coroutine moveRoutine;

    void Start()
    {
        // scalingAmount starts at 1, so a maxScaling of 0.9 is clamped on the first grow frame,
        // while 1.2 is reached after four steps of 0.05.
        maxScaling = Random.Range(0.8f, 1.2f);
        transform.localScale = new Vector3(1, 1, 1);
        speedY = Random.Range(minSpeedY, maxSpeedY);
        controller = FindObjectOfType<DreamsController>();
        becomeSmaller = false;
        becomeBigger = true;
        ChangeActiveStatus(true);
        canFlyRandom = false;

        // Shifting the start time by up to 360000 seconds gives each sheep its own phase in the
        // sine bob.
        startTime = Time.time - Random.Range(0, 360000);
        net = FindObjectOfType<SheepNet>();

        moveRoutine = StartCoroutine(DoMovement());
    }
    public void StopMoving()
    {
        StopCoroutine(moveRoutine);
    }

    IEnumerator DoMovement()    
    {
        while (true)
        {
            if (beDragged)
            {
                //let go
                if (Input.GetMouseButtonUp(0))
                {
                    // Yielding right after release skips movement for this frame; the next pass
                    // through the loop runs the normal branch.
                    BeReleased();
                    yield return null;
                    continue;
                }

                //grab
                Vector3 mousePosition = Input.mousePosition;
                mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
                mousePosition = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
                // dragOffset, fixed in BeGrabbed, keeps the grab point under the cursor instead of
                // snapping the sheep's centre to it.
                transform.position = mousePosition + dragOffset;
            }
            else
            {
                //press
                if (controller.GameInProgress && Input.GetMouseButtonDown(0) && !net.CaughtASheep)
                {
                    // A click grabs a sheep only when the game is running, no other sheep is held,
                    // and the net's collider bounds overlap this sheep's bounds.
                    if (net.GetComponent<Collider2D>().bounds.Intersects(GetComponent<Collider2D>().bounds))
                    {
                        BeGrabbed();
                        yield return null;
                        continue;
                    }
                }

                // Scaling runs before the IsActive check, so a sheep that has stopped still
                // finishes growing or shrinking.
                ControlScale();

                if (!IsActive)
                {
                    yield return null;
                    continue;
                }

                //pick a goal if it doesn't have one	 
                if (Goal == Vector3.zero)
                {
                    // Vector3.zero stands for no goal; BecomeBlack, BecomeWhite and arrival all
                    // clear Goal to this value to ask for a new one.
                    SetGoal();
                }

                //control visible direction
                int direction = transform.position.x > Goal.x ? -1 : 1;
                // Facing comes from the sign of the x scale, which is negative when the goal lies
                // to the left.
                transform.localScale = new Vector3(direction * Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);

                //move forward
                float step = Speed * Time.deltaTime;
                Vector3 newPos = Vector3.MoveTowards(transform.position, Goal, step);

                //move up and down
                float sineMultiplyer = 0.5f + (1f - (speedY - (maxSpeedY - minSpeedY)) / (100)); //because speedY is between 25 and 125
                // Since maxSpeedY - minSpeedY is 100, a speedY of 25 gives a frequency factor of
                // 0.5 + 1.75 = 2.25 and a speedY of 125 gives 1.25, so sheep with a small bob
                // height bob faster; the per-frame offset is the sine times speedY * deltaTime.
                float sinusValue = Mathf.Sin((Time.time - startTime) * (sineMultiplyer)) * (speedY * Time.deltaTime);
                newPos.y = sinusValue + newPos.y;

                //contr breaking boundaries
                if (newPos.y > maxUp)
                {
                    newPos.y = maxUp;
                }
                if (newPos.y < maxDown)
                {
                    newPos.y = maxDown;
                }
                transform.position = newPos;


                //pick new goal - it needs to do it after it's already passed a certain distance
                Vector3 diff = new Vector3(transform.position.x, transform.position.y, 0) - new Vector3(Goal.x, Goal.y, 0);
                float distanceSquared = diff.sqrMagnitude;
                // A squared distance of 2000 means arriving within about 44.7 units of the goal,
                // measured in x and y only.
                if (distanceSquared < 2000)
                {
                    Goal = Vector3.zero;

                    // A white sheep with goal points shrinks and turns black; a black sheep with a
                    // BlackGoal shrinks, stops and is marked to die.
                    if (!IsBlack && PossibleGoals != null && PossibleGoals.Count > 0)
                    {
                        becomeSmaller = true;
                        needsToChangeState = true;
                    }

                    if (IsBlack && BlackGoal != Vector3.zero)
                    {
                        needsToDie = true;
                        becomeSmaller = true;
                        ChangeActiveStatus(false);
                    }
                }
            }
            yield return null;
        }
    }

    void SetGoal()
    {
        if (IsBlack)
            Goal = BlackGoal;
        else
            SeekNearestGoal();
    }

    public void FlyRandom()
    {
        canFlyRandom = true;
    }

    public void SeekNearestGoal()
    {
        if (PossibleGoals == null || PossibleGoals.Count == 0)
        {
            // With no goal points, a random point inside the movement bounds is used.
            Goal = new Vector3(Random.Range(maxLeft, maxRight), Random.Range(maxUp, maxDown), 0);
            return;
        }

        float minDistance = float.MaxValue;
        Vector3 smallestGoal = Vector3.zero;

        foreach (Transform t in PossibleGoals)
        {
            // The sheep's own z stays in the difference but is the same for every candidate, so it
            // does not change which goal is nearest.
            Vector3 diff = transform.position - new Vector3(t.position.x, t.position.y, 0);
            float distanceSquared = diff.sqrMagnitude;

            if (distanceSquared < minDistance)
            {
                minDistance = distanceSquared;
                smallestGoal = t.position;
            }
        }

        Goal = smallestGoal;
    }

    public void SeekFarthestGoal()
    {
        if (PossibleGoals == null || PossibleGoals.Count == 0)
        {
            Goal = new Vector3(Random.Range(maxLeft, maxRight), Random.Range(maxUp, maxDown), 0);
            return;
        }

        float maxDistance = 0;
        Vector3 farthestGoal = Vector3.zero;

        foreach (Transform t in PossibleGoals)
        {
            Vector3 diff = transform.position - new Vector3(t.position.x, t.position.y, 0);
            float distanceSquared = diff.sqrMagnitude;

            if (distanceSquared > maxDistance)
            {
                maxDistance = distanceSquared;
                farthestGoal = t.position;
            }
        }
        Goal = farthestGoal;
    }

    void ControlScale()
    {
        if (becomeBigger)
        {
            scalingAmount += scalingSpeed;
            transform.localScale = new Vector3(scalingAmount, scalingAmount, scalingAmount);
            // Clamped to exactly maxScaling because the 0.05 steps can overshoot it.
            if (scalingAmount >= maxScaling)
            {
                transform.localScale = new Vector3(maxScaling, maxScaling, maxScaling);
                becomeBigger = false;
                ChangeActiveStatus(true);
            }
        }
        else if (becomeSmaller)
        {
            scalingAmount -= scalingSpeed;
            transform.localScale = new Vector3(scalingAmount, scalingAmount, scalingAmount);

            // Shrinking stops at 0.1; from a scale of 1.2 that takes about 22 frames.
            if (scalingAmount <= 0.1)
            {
                transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

                // The colour swap happens before the checks below, so they see the new colour: a
                // black sheep dropped in the hatch turns white and is then replaced by a new white
                // sheep, while a white sheep turns black and grows again.
                if (needsToChangeState)
                {
                    if (IsBlack)
                    {
                        BecomeWhite();
                    }
                    else
                    {
                        BecomeBlack();
                    }
                    canFlyRandom = false;
                }
                becomeSmaller = false;

                if (needsToDie)
                {
                    if (IsBlack)
                    {
                        // A dying black sheep, dropped on the bed or arrived at BlackGoal, costs a
                        // life and reappears at a random goal point, so PossibleGoals must not be
                        // empty here.
                        controller.LoseLive(this.gameObject.transform.position);
                        //move to one of the possible goals and start growing there again
                        transform.position = PossibleGoals[Random.Range(0, PossibleGoals.Count)].position;
                        needsToDie = false;
                        becomeBigger = true;
                    }
                    else
                    {
                        controller.IncreaseScore(this.gameObject.transform.position);
                        Destroy(this.gameObject);
                    }
                }
                else
                {
                    //white sheep died, others are spawned
                    if (!IsBlack)
                    {
                        controller.SpawnWhiteSheep();
                        Destroy(this.gameObject);
                    }

                    becomeBigger = true;
                }
            }
        }
    }

    public void BecomeBlack()
    {
        IsBlack = true;
        sheepAnimator.SetBool("isblack", true);
        needsToChangeState = false;
        // Clearing Goal makes DoMovement pick a new goal for the new colour on its next active
        // frame.
        Goal = Vector3.zero; //get new goal
    }

    void BecomeWhite()
    {
        IsBlack = false;
        sheepAnimator.SetBool("isblack", false);
        needsToChangeState = false;
        Goal = Vector3.zero; //get new goal
    }

    public void ChangeActiveStatus(bool isActive)
    {
        IsActive = isActive;
        feetAnimator.speed = IsActive ? 1 : 0;
    }

    public void BeGrabbed()
    {
        ChangeActiveStatus(false);

        Vector3 mousePosition = Input.mousePosition;
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        mousePosition = new Vector3(mousePosition.x, mousePosition.y, transform.position.z);
        // The offset from the cursor to the sheep, in world space at the sheep's own depth.
        dragOffset = this.gameObject.transform.position - mousePosition;

        controller.ShowArrow(this);
        beDragged = true;
        // Setting CaughtASheep on the net stops other sheep that use this net from being grabbed
        // until this one is released.
        net.CaughtASheep = true;
    }

    public void BeReleased()
    {
        beDragged = false;
        net.CaughtASheep = false;
        if (_bedIsColliding || _hatchIsColliding)
        {
            //shrink: dropped on the bed it leaves the game, dropped in the hatch its state (and colour) changes
            becomeSmaller = true;
            needsToDie = _bedIsColliding;
            needsToChangeState = _hatchIsColliding;

            if (_hatchIsColliding && IsBlack)
            {
                controller.HasFinishedTutorial2 = true;
            }
            controller.ShowArrow(null);
        }
        else
        {
            ChangeActiveStatus(true);
        }
    }

    /// <summary>
    /// OnTriggerEnter2D occurs when OTHER touches THIS.
    /// </summary>    
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Target")
        {
            if (other.gameObject.GetComponent<Bedtrigger>() != null)
            {
                _bedIsColliding = true;
            }
            else
            {
                // The hatch state is read only on entry, so opening or closing it while the sheep
                // is inside does not change the flag; every Target without a Bedtrigger must carry
                // a Hatch.
                _hatchIsColliding = other.gameObject.GetComponent<Hatch>().IsOpen;  //we have to ask at the collision if the lid is open or close 
            }
            return;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Target")
        {
            if (other.gameObject.GetComponent<Bedtrigger>() != null)
            {
                _bedIsColliding = false;
            }
            else
            {
                _hatchIsColliding = false;
            }
        }
    }
}
