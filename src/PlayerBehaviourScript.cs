/*
 * Player runner. Start waits for a profile with avatar info and loads the avatar config, adding a
 * fire suit for VLAMMENDEVUURPROEF. It then builds the model and only then sets
 * characterController, which other scripts poll for or use. While startRunning is set and no hit
 * is pending, arrow presses tween the model between three lanes. A hit costs a life and triggers
 * LevelBehaviour.MoveLevelAfterHit. It also starts a flicker coroutine that ends both the input
 * pause and the invincibility window.
 */
using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;
using static StraatjeController;

public class PlayerBehaviourScript : MonoBehaviour
{
    public enum playerLane
    {
        Left,
        Right,
        Middle
    };

    public GameType gameType;

    public RuntimeAnimatorController animsController;

    public LevelBehaviour level;

    public GameObject playerModel { get; private set; }
    public CharacterController characterController { get; private set; }
    public Animator animator { get; private set; }

    public bool startRunning { get; set; }

    public int lives { get; set; }
    public int currentAmountOfpickups { get; set; }

    private playerLane currentLane = playerLane.Middle;

    public float invicibleMaxTime = 0.5f;
    public float moveTimeAfterHit = 0.05f;
    public float moveTime = 0.5f;
    public float laneWidth = 1;

    public int pickupGoal = 50;

    private bool hasHittedObstacle;
    private float invincibleTimer = 0;
    private bool isInvincible = false;

    IEnumerator Start()
    {
        lives = 3;
        // FollowCamBehaviour treats a non-null characterController as the sign that the model is
        // ready.
        characterController = null;
        while (!ProfileMan.HasProfile)
        {
            yield return null;
        }
        // The avatar is requested only when missing, then polled each frame until it arrives.
        if (!MonoSingleton<ProfileMan>.Instance.Profile.HasAvatarInfo)
        {
            MonoSingleton<ProfileMan>.Instance.Profile.UpdateAvatar();
        }
        //wait for avatardata to arrive
        while (!MonoSingleton<ProfileMan>.Instance.Profile.HasAvatarInfo)
        {
            yield return null;
        }

        yield return StartCoroutine(GameController.Instance.PlayerCreator.LoadActiveConfig(true));

        if (gameType == GameType.VLAMMENDEVUURPROEF)
        {
            var firesuit = MonoSingleton<ProfileMan>.Instance.Profile.HasMaleAvatar
                ? "boy_fireproofsuit"
                : "girl_fireproofsuit";

            GameController.Instance.PlayerCreator.ApplyPartInConfig(firesuit);
            // Reloads the config after adding the suit part so the model is built with it.
            yield return StartCoroutine(GameController.Instance.PlayerCreator.LoadActiveConfig(false));
        }

        playerModel = GameController.Instance.PlayerCreator.CreatePlayerModel();

        playerModel.AddComponent<AudioEventHandler>();

        animator = playerModel.GetComponent<Animator>(); //not null
        animator.runtimeAnimatorController = animsController;
        characterController = playerModel.GetComponent<CharacterController>(); //not null
        characterController.enabled = true;

        animator.SetBool("Running", true);
    }

    void Update()
    {

        // Nothing runs until Start has built the model.
        if (characterController != null)
        {
            if (!startRunning)
            {
                return;
            }

            if (hasHittedObstacle)
            {
                return;
            }

            animator.SetFloat("Speed", 1);

            HandleKeyInput();

        }

    }

    void HandleKeyInput()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            MoveLeft();
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            MoveRight();
        }
    }

    public void MoveLeft()
    {
        // MoveLeft from Left and MoveRight from Right do nothing, so the lane never passes an
        // edge.
        switch (currentLane)
        {
            case playerLane.Left:

                break;
            case playerLane.Middle:
                MoveToLeftLane();
                break;
            case playerLane.Right:
                MoveToMiddleLane();
                break;
        }
    }
    public void MoveRight()
    {
        switch (currentLane)
        {
            case playerLane.Left:
                MoveToMiddleLane();
                break;
            case playerLane.Middle:
                MoveToRightLane();
                break;
            case playerLane.Right:
                break;
        }
    }

    void MoveToMiddleLane()
    {
        // Targets x = −laneWidth, 0 or laneWidth with y and z at 0. currentLane changes at once,
        // so a press during the tween retargets from the new lane.
        iTween.MoveTo(this.characterController.gameObject, new Vector3(0, 0, 0), moveTime);
        currentLane = playerLane.Middle;
    }

    void MoveToRightLane()
    {
        iTween.MoveTo(this.characterController.gameObject, new Vector3(laneWidth, 0, 0), moveTime);
        currentLane = playerLane.Right;
    }

    void MoveToLeftLane()
    {
        iTween.MoveTo(this.characterController.gameObject, new Vector3(-laneWidth, 0, 0), moveTime);
        currentLane = playerLane.Left;
    }

    public void HittedObstacle()
    {
        // While invincible, the whole hit is ignored, life loss included.
        if (isInvincible)
        {
            return;
        }



        // No lower bound on lives is checked in this class.
        lives--;

        hasHittedObstacle = true;
        invincibleTimer = 0;

        // Also pauses the level's own movement for its timeout.
        level.MoveLevelAfterHit();

        StartCoroutine(DoFlickker());

        animator.SetFloat("Speed", 0);
        animator.SetBool("Running", false);
        isInvincible = true;
    }

    /// <summary>
    /// Clears only this script's startRunning; LevelBehaviour has a separate flag.
    /// </summary>
    public void StopRunning()
    {
        animator.SetFloat("Speed", 0);
        animator.SetBool("Running", false);
        startRunning = false;

    }

    /// <summary>
    /// Toggles the renderer every moveTimeAfterHit seconds while adding only deltaTime per step.
    /// With level.invicibleMaxTime 0.1 and invicibleMaxTime 0.5 at 60 fps, input resumes after
    /// about 7 steps (~0.35 s) and invincibility lasts about 30 steps (~1.5 s).
    /// </summary>
    IEnumerator DoFlickker()
    {

        while (invincibleTimer < invicibleMaxTime)
        {
            invincibleTimer += Time.deltaTime;
            playerModel.GetComponent<Renderer>().enabled = !playerModel.GetComponent<Renderer>().enabled;

            if (invincibleTimer > level.invicibleMaxTime)
            {
                hasHittedObstacle = false;
            }
            yield return new WaitForSeconds(moveTimeAfterHit);
        }

        isInvincible = false;
        // Forced back on, since the toggling may end hidden.
        playerModel.GetComponent<Renderer>().enabled = true;
    }

}
