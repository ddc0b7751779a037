/*
 * Runs a collecting bowl that counts caught objects, seals itself when the count reaches
 * amountBeforeFull, and spits out wrong ones while costing the controller a life. The controller
 * must be assigned through the Controller setter before AddBooger or WrongBooger runs, because
 * both call back into it. Filling closes the lid and starts a delayed exit, and subclasses react
 * to fills through the OnClose and OnFallingObjectAddedToBowl hooks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class BaseBowlBehaviour : MonoBehaviour
{
    private BaseFallingObjectGameController controller;
    public BoogerType expectedBooger;
    public GameObject lit;
    public GameObject wrongBoogerPrototype;
    private Animator animator;
    private Sprite wrongSprite;
    public int amountBeforeFull = 8;

    protected int AmountInBowl { get; set; }

    public BaseFallingObjectGameController Controller
    {
        set
        {
            controller = value;
        }
    }

    protected virtual void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void AddBooger()
    {
        // With the default of 8, the eighth call closes the bowl and schedules DoLeave.
        AmountInBowl++;
        if (AmountInBowl == amountBeforeFull)
        {
            OnClose();
            lit.GetComponent<Animator>().SetTrigger("Close");
            StartCoroutine(DoLeave(1.5f));
        }
        else
        {
            OnFallingObjectAddedToBowl(AmountInBowl == amountBeforeFull);
        }

        // The controller is told about every catch, including the one that seals the bowl.
        controller.FillBowl(this);
    }

    protected virtual void OnClose()
    {
    }

    protected virtual void OnFallingObjectAddedToBowl(bool full)
    {
    }

    public void WrongBooger(Sprite wrongBoogerSprite)
    {
        animator.SetTrigger("SpitOut");
        // Kept so SpitOutBooger, which runs after this, can show the same sprite on the ejected
        // copy.
        wrongSprite = wrongBoogerSprite;
        controller.LoseLife();
    }

    public void SpitOutBooger()
    {
        GameObject spitBooger = Instantiate(wrongBoogerPrototype, transform.position + new Vector3(0f, 0f, 0f), transform.rotation);
        Rigidbody2D body = spitBooger.GetComponent<Rigidbody2D>();
        SpriteRenderer spriteRenderer = spitBooger.GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = wrongSprite;
        // Pushes the copy up and to the right.
        body.AddForce(new Vector2(4000f, 18000f));
    }

    public bool IsFull()
    {
        return AmountInBowl >= amountBeforeFull;
    }

    private IEnumerator DoLeave(float delay)
    {
        yield return new WaitForSeconds(delay);
        // Turned off so the animator no longer drives the transform while iTween moves it.
        animator.enabled = false;
        // Slides 180 units down over 1.6 seconds, and iTween then calls SelfDestruction by name.
        iTween.MoveTo(gameObject, iTween.Hash(
            iTweenX.position, transform.position + new Vector3(0f, -180f, 0f),
            iTweenX.time, 1.6f,
            iTweenX.easeType, iTween.EaseType.easeInOutCubic,
            iTweenX.onComplete, "SelfDestruction"));
    }

    private void SelfDestruction()
    {
        gameObject.SetActive(false);
    }
}
