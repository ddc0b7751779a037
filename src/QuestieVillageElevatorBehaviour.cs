/*
 * Clicking the elevator alternates between two clips on the target, or on itself when no target is
 * set. If something is on the elevator's trigger, the player is suspended with this transform
 * before the clip. Every accepted click resumes the player after the default clip's length.
 */
using UnityEngine;
using System.Collections;

public class QuestieVillageElevatorBehaviour : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {

    public AnimationClip anim1;
    public AnimationClip anim2;
    public GameObject target;
    public float clickDelay = 0f;
    public float fadetime =  0.1f;
    private bool isDefault = true;

    private GameObject animObject;
    private bool playerOnElevator;
    private float animLength;
    private Animation animComponent;

    void Start()
    {
        if (target == null)
        { //hack for animating elevator itself since setting it in inspector shouldn't be neccessary
            animObject = gameObject;
        }
        else
        {
            animObject = target;
        }


        animComponent = animObject.GetComponent<Animation>();
        // The default clip's length sets how long the player stays suspended, whichever of the two
        // clips plays.
        animLength = animComponent.clip.length;
    }

    void OnMouseDown()
    {
        if(animObject.GetComponent<Animation>() == null)
        {
            return;
        }
        // A click is accepted only when both clips are set and nothing is playing, which stops
        // clicks overlapping.
        if(anim1 != null && anim2 != null  && !animComponent.isPlaying)
        {
            playAnimation();
            /*remove dependancy from player*/
            StartCoroutine("detachPlayer");
        }
    }

    void playAnimation()
    {
        if (playerOnElevator)
        {
            /*move player with elevator*/
            parentPlayer();
        }

        // Example: the first click plays anim1, the second anim2, the third anim1 again.
        if (isDefault) {
            animObject.GetComponent<Animation>().CrossFade(anim1.name, fadetime);
            isDefault = false;
        }
        else {
            animObject.GetComponent<Animation>().CrossFade(anim2.name, fadetime);
            isDefault = true;
        }
    }

    void parentPlayer()
    {
        Lornevel.MonoSingleton<GameController>.Instance.PlayerController.Suspend(0f, false, this.transform);
    }

    IEnumerator detachPlayer()
    {
        // Resume is called after the wait even when the player was not suspended.
        yield return new WaitForSeconds(animLength);
        /*remove dependancy from player*/
        Lornevel.MonoSingleton<GameController>.Instance.PlayerController.Resume();
    }

    void OnTriggerEnter()
    {
        // Any collider entering sets this; the code does not check which one.
        playerOnElevator = true;
    }

    void OnTriggerExit()
    {
        playerOnElevator = false;
    }

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Pointer clicks reuse OnMouseDown, so both click paths share its checks.
        OnMouseDown();
        eventData.Use();
    }
}
