using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using Lornevel;

public class ElevatorLeverBehaviour : MonoBehaviour, IPointerClickHandler
{
    public AnimationClip elevatorAnimWithPlayer;
    public AnimationClip elevatorReturnAnim;
    public AnimationClip leverActivateAnim;
    public AnimationClip leverDeactivateAnim;

    public Transform playerPosition;
    public Transform playerDestination;
    public GameObject PlayerAttachPoint;
    public GameObject elevatorScale;

    public float interactionDistance = 3;

    public bool LeverUp;
    public GameObject elevatorWalkArea;

    public GameObject otherLever;

    public GameObject interactionDistanceObj;
    public Transform positionAtLever;

    [Range(0, 1)]
    public float leverVolume = 1;
    public AudioClip leverSound;
    private AudioSource source;
    private SoundEffect effect;

    private float elevatorAnimLength;
    private float leverAnimLength;
    
    private ActorHighlight highlight;
    private Animation leverAnimComponent;
    private Animation otherLeverAnimComponent;
    private Animation elevatorAnimComponent;
    private ElevatorBehaviour elevatorBehaviour;
    private Pathfinding.GraphUpdateScene walkArea;

    /// <summary>
    /// The lever's default clip length is used as the wait for every lever animation.
    /// </summary>
    private void Start()
    {
        highlight = GetComponent<ActorHighlight>();
        leverAnimComponent = GetComponent<Animation>();
        otherLeverAnimComponent = otherLever.GetComponent<Animation>();
        elevatorAnimComponent = elevatorScale.GetComponent<Animation>();
        elevatorBehaviour = elevatorScale.GetComponent<ElevatorBehaviour>();

        elevatorAnimLength = elevatorAnimComponent.clip.length;
        leverAnimLength = leverAnimComponent.clip.length;

        walkArea = elevatorWalkArea.GetComponent<Pathfinding.GraphUpdateScene>();

        //Playing animation when it starts with Lever ON
        if (!LeverUp)
            leverAnimComponent.Play(leverActivateAnim.name);

        //audio
        source = gameObject.AddComponent<AudioSource>();
        source.spatialBlend = 1;
        effect = gameObject.AddComponent<SoundEffect>();
    }

    private void OnClick()
    {
        // Clicks from further than interactionDistance from the reference object are ignored.
        if (Vector3.Distance(interactionDistanceObj.transform.position, GameController.Instance.Player.transform.position) > interactionDistance)
            return;
        
        //if elevator is ACTIVE (DO NOT SET TO FALSE)
        if(elevatorBehaviour.isElevatorActive)
            return;

        // A lever still moving (e.g. right after the scene starts) ignores the click before anything is locked.
        if (leverActivateAnim == null || leverAnimComponent.isPlaying)
            return;

        //Activate elevatorBehaviour
        elevatorBehaviour.SetElevatorActive(true);

        //disable highlight and lever collider
        highlight.enabled = false;
        // Locks the other lever until StartElevator turns it back on.
        otherLever.GetComponent<BoxCollider>().enabled = false;

        // An up lever rides from the down position and a down lever from the up position;
        // otherwise the elevator is brought over first.
        if (LeverUp)
        {
            //if Elevator is down, walk onto it
            if (elevatorBehaviour.isElevatorDown)
            {
                StartCoroutine(WalkToElevatorSpot());
                return;
            }

            StartCoroutine(ReturnElevator());
            return;
        }
        else
        {
            //if Elevator is down, bring it back first
            if (elevatorBehaviour.isElevatorDown)
            {
                StartCoroutine(ReturnElevator());
                return;
            }

            StartCoroutine(WalkToElevatorSpot());
            return;
        }
    }

    // Returns the elevator to the other position before walking
    private IEnumerator ReturnElevator()
    {
        PlayerController pc = GameController.Instance.PlayerController; ;

        pc.Suspend();

        //play animations plus audio
        leverAnimComponent.Play(leverDeactivateAnim.name);
        otherLeverAnimComponent.Play(leverActivateAnim.name);
        elevatorAnimComponent.Play(elevatorReturnAnim.name);
        elevatorBehaviour.PlayAudio();
        PlayAudio();

        // Waits for the elevator clip before the pathfinding graph is updated for the new
        // position.
        yield return new WaitForSeconds(elevatorAnimLength);

        //switch the position
        // The elevator stays active, and the highlight off, until StartElevator ends the ride that follows.
        elevatorBehaviour.SwitchElevatorLocation();

        walkArea.Apply();
        // The walk area moved with the elevator, so the graph is rescanned before the player is
        // sent along new paths.
        AstarPath.active.Scan();

        //Setting Attach point for the player
        PlayerAttachPoint.transform.position = playerPosition.transform.position;

        StartCoroutine(WalkToElevatorSpot());
    }

    /// <summary>
    /// Walks Player to positon of levers.
    /// Continues in StartElevator when the player has reached walkpoint.
    /// </summary>
    /// <returns></returns>
    private IEnumerator WalkToElevatorSpot()
    {
        PlayerController pc = GameController.Instance.PlayerController; ;

         //if player isn't suspended, suspend him
        if (!pc.Suspended)
        {
            pc.Suspend();
        }

        pc.WalkTo(positionAtLever.transform.position);

        // Gives WalkTo a short moment to start, so IsIdle is not read while the player is still
        // standing idle.
        yield return new WaitForSeconds(0.1f);

        //Walk player from slot spot to click spot
        while (!pc.IsIdle)
        {
            yield return null;
        }

        pc.WalkTo(playerPosition.transform.position);

        // Subscribed only after the second walk starts, so the stop from the first walk does not
        // trigger the ride.
        Messenger.AddListener(Messages.OnPlayerStoppedMoving, OnPlayerStoppedOnElevator);
    }

    private void OnPlayerStoppedOnElevator()
    {
        // Unsubscribes first so later stops do not start the elevator again.
        Messenger.RemoveListener(Messages.OnPlayerStoppedMoving, OnPlayerStoppedOnElevator);
        StartCoroutine(StartElevator());
    }

    /// <summary>
    /// Plays animation of elevator with player,
    /// disables player movement, walk player up to next walk spot, resume player,
    /// walk player to clickpoint. Then resume player again.
    /// </summary>
    /// <returns></returns>
    private IEnumerator StartElevator()
    {
        PlayerController pc = GameController.Instance.PlayerController; ;

        // Suspends with the attach point as parent, so the player moves along with the elevator
        // animation.
        pc.Suspend(0, false, PlayerAttachPoint.transform);

        //play animations plus audio
        leverAnimComponent.Play(leverActivateAnim.name);
        otherLeverAnimComponent.Play(leverDeactivateAnim.name);
        PlayAudio();

        // The lever finishes before the elevator starts moving.
        yield return new WaitForSeconds(leverAnimLength);

        elevatorAnimComponent.Play(elevatorAnimWithPlayer.name);

        if(LeverUp)
            PlayerAttachPoint.GetComponent<Animation>().Play("VillageElevatorPlayerAttachAnimUp");
        else
            PlayerAttachPoint.GetComponent<Animation>().Play("VillageElevatorPlayerAttachAnimDown");

        elevatorBehaviour.PlayAudio();

        yield return new WaitForSeconds(elevatorAnimLength);

        walkArea.Apply();
        AstarPath.active.Scan();


        pc.WalkTo(playerDestination.transform.position);

        //after walking move player back to initial state
        yield return new WaitForSeconds(2);
        // Two Resume calls match the two suspends: the one from the walk and the attached one made
        // above.
        pc.Resume(); //first resume is to ditch the attach
        pc.Resume();
        
        // The flag is flipped only after arrival, so a click during the ride still reads the old
        // position.
        elevatorBehaviour.SwitchElevatorLocation();
        elevatorBehaviour.SetElevatorActive(false);
        highlight.enabled = true;
        otherLever.GetComponent<BoxCollider>().enabled = true;
    }

    #region IPointerClickHandler implementation

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }

    public void PlayAudio()
    {
        //audio
        effect.SetLocalVolume(leverVolume, source);
        source.clip = leverSound;

        source.Play();
    }

    #endregion
}
