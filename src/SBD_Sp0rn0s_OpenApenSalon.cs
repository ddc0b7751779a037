/*
 * Drives the character who opens the monkey salon. Init sets up oneliners, the idle animation and
 * interaction range, finds the TV pin-code panel and the sliding wall, and makes the panel
 * highlightable. When StartOpenApenSalon is called near the panel, one coroutine runs the sequence
 * step by step, each wait sized to the step before it. He turns to the TV, types, the panel's
 * drop-down animation plays in reverse and the panel hides. The wall slides and its collider is
 * disabled, then a teleport starts and the find-PIN condition is completed if it is not done yet.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class SBD_Sp0rn0s_OpenApenSalon : StoryBehaviour
{
    private readonly string tvPinCodeName = "TvPinCode";
    private readonly string monkeyBuildingSlidingWallName = "MonkeyBuildingSlidingWall";
    private readonly string idleAnimName = "Idle_Neutral";
    private readonly string standingTypingAnimName = "StandingTyping";
    private readonly string slidingWallRigActionName = "SlidingWallRigAction";
    private readonly float speurneusInteractionDistance = 5f;
    private readonly float onelinersSizeMultiplier = 2.5f;
    private readonly float rotateTime = 2f;
    private readonly float tvPinCodeInteractionDistance = 8f;
    private readonly float animDelayTime = 1.5f;

    private GameObject tvPinCode;
    private GameObject monkeyBuildingSlidingWall;
    private TvPinCodeBehaviour tvPinCodeBehaviour;
    /// <summary>
    /// Set once the sequence starts and never reset here, so the salon can only be opened once per
    /// instance.
    /// </summary>
    private bool openingApenSalon = false;

    protected override void DoInit()
    {
        actorOneliners.enabled = true;
        actorOneliners.sizeMultiplier = onelinersSizeMultiplier;

        animator.SetTrigger(idleAnimName);

        Info.interactionDistance = speurneusInteractionDistance;

        // Range(3, 4) yields 3, 4, 5 and 6, giving the oneliner keys oneliner_Speurneus_A5_3
        // through oneliner_Speurneus_A5_6.
        GetComponent<ActorOneliners>().oneliners = Enumerable.Range(3, 4).Select(i => string.Format("oneliner_Speurneus_A5_{0}", i)).ToArray();

        tvPinCode = GameObject.Find(tvPinCodeName);
        monkeyBuildingSlidingWall = GameObject.Find(monkeyBuildingSlidingWallName);
        tvPinCodeBehaviour = tvPinCode.GetComponent<TvPinCodeBehaviour>();
        tvPinCode.AddComponent<ActorHighlight>();
    }

    public void StartOpenApenSalon()
    {
        // The comparison is >=, so a player exactly 8 units from the panel is treated as out of
        // range.
        if (Vector3.Distance(Lornevel.MonoSingleton<GameController>.Instance.Player.transform.position, tvPinCode.transform.position) >= tvPinCodeInteractionDistance)
        {
            return;
        }

        if (openingApenSalon)
        {
            return;
        }
        openingApenSalon = true;

        var tvPinCodeObject = GameObject.Find("TvPinCode");
        // Disables the panel's own opening behaviour, and also the oneliners, so neither runs
        // during the sequence.
        tvPinCodeObject.GetComponent<OpenApenSalonBehaviour>().enabled = false;
        actorOneliners.enabled = false;

        StartCoroutine(OpenApenSalon());
    }

    private IEnumerator OpenApenSalon()
    {
        RotateSp0rn0sToTv();
        // Waits the same two seconds that the rotation tween is given.
        yield return new WaitForSeconds(rotateTime);

        animator.SetBool(standingTypingAnimName, true);
        yield return new WaitForSeconds(animator.GetCurrentAnimatorClipInfo(0).Length);
        animator.SetBool(standingTypingAnimName, false);

        yield return new WaitForSeconds(animDelayTime);

        tvPinCodeBehaviour.PlayInvertedDropDownAnim();
        // Hides the panel only after its reversed drop-down animation has had its full length.
        yield return new WaitForSeconds(tvPinCodeBehaviour.GetDropDownAnimLength());
        tvPinCode.SetActive(false);

        monkeyBuildingSlidingWall.GetComponent<Animation>().Play();
        // Waits for the length of the named wall clip before disabling the collider, so the wall
        // blocks the path until it has slid away.
        yield return new WaitForSeconds(monkeyBuildingSlidingWall.GetComponent<Animation>()[slidingWallRigActionName].length);
        monkeyBuildingSlidingWall.GetComponent<Collider>().enabled = false;

        InitiateTeleport();
        // The check keeps a repeat run from completing the condition again; the request is
        // executed directly, so the save happens here.
        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN))
        {
            var request = new Lornevel.Story.StateSaveRequest();
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA5_FindPIN, QuestConditions.DA5_FindPIN.FoundPin, request);
            request.Execute();
        }
    }

    private void RotateSp0rn0sToTv()
    {
        var tvDirection = (tvPinCode.transform.position - gameObject.transform.position).normalized;
        var tvRotation = Quaternion.LookRotation(tvDirection);

        // Keeps only the yaw of the direction to the TV, so he turns horizontally toward it.
        var spornosRotation = Quaternion.Euler(gameObject.transform.rotation.x, tvRotation.eulerAngles.y, gameObject.transform.rotation.z);

        iTween.RotateTo(gameObject, iTween.Hash(iTweenX.rotation, spornosRotation.eulerAngles, iTweenX.time, rotateTime));
    }
}
