/*
 * Controls the dragon-cave treasure door. After the story loads, it opens or closes the door from
 * the scene flag "treasureDoorOpen", and while the door is closed it offers a backpack use target
 * for the dragon key. Using the key opens the door and records the scene flag, the dragon dialog
 * flag and the key's removal in one save request. Clicks only speak a need-key one-liner. A
 * backpack-change listener completes the find-key quest condition once, the first time the mouse
 * shoes are in the backpack.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using DialogState = Lornevel.Story.DialogState;

public class Act4_DragonTreasureDoorBehaviour : MonoBehaviour, IPointerClickHandler
{
    private static readonly float ShowIconDistance = 5f;

    private static readonly string DoorUseTargetName = "DoorUseTarget";
    private static readonly string DoorUnblocker = "DoorUnblocker";
    private static readonly string NeedKeyOnelinerPrefix = "INeedAKey";

    private DialogState dragonDialogState;
    /// <summary>
    /// Starts as Uninitialized, so the first UpdateState always applies the door state.
    /// </summary>
    private MyStates myState;
    private enum MyStates
    {
        Uninitialized,
        DoorsClosed,
        DoorsOpen
    }

    private SceneState caveSceneState;
    public GameObject doorLock;
    public AudioClip doorOpenClip;

    private void Start()
    {
        StartCoroutine(InitializeBehaviour());
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
        eventData.Use();
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded 
            || !GameController.Story.ActorMan.AreActorsStarted)
            yield return null;

        dragonDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Draken);

        caveSceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();

        UpdateState();
    }

    private void UpdateState()
    {
        // On load, a saved open flag takes the door through the DoorsOpen branch, which plays its
        // animation and sound.
        SetState(caveSceneState.GetBool("treasureDoorOpen")? MyStates.DoorsOpen : MyStates.DoorsClosed);
        SetUseIcon();
    }

    private void SetUseIcon()
    {
        var target = gameObject.GetComponent<BackpackItemTarget>();

        // While the door is closed, Init runs on every call, whether the component was just added
        // or already existed.
        if (!caveSceneState.GetBool("treasureDoorOpen"))
        {
            if (target == null)
            {
                target = gameObject.AddComponent<BackpackItemTarget>();

                target.itemPickedTarget = this.gameObject;
                target.showIconDistance = ShowIconDistance;
            }

            target.Init(
                this.gameObject.FindChild(DoorUseTargetName).transform,
                ActorId.DragonKey);
        }
    }

    private void SetState(MyStates state)
    {
        if (state == myState) return;
        myState = state;

        switch (state)
        {
            case MyStates.DoorsOpen:
                // Opening also disables the collider so the door stops taking clicks, hides the
                // lock and applies the GraphUpdateScene on the object named DoorUnblocker, so
                // pathfinding follows the open door.
                gameObject.GetComponent<Animation>().Play("DragonCave_Door_Open");
                gameObject.GetComponent<AudioSource>().PlayOneShot(doorOpenClip);
                gameObject.GetComponent<BoxCollider>().enabled = false;
                doorLock.SetActive(false);

                GameObject doorUnblocker = GameObject.Find(DoorUnblocker);
                doorUnblocker.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
                break;
            case MyStates.DoorsClosed:
                doorLock.SetActive(true);
                gameObject.GetComponent<BoxCollider>().enabled = true;
                break;
        }
    }

    // called by BackpackItemTarget
    private void OnItemPicked(ItemPickedParams ipp)
    {
        // Lock and collider are cleared right away by the open state, before the saved flag is set.
        SetState(MyStates.DoorsOpen);
        // Speaks an Awesome one-liner one second after the door opens.
        StartCoroutine(OpenTreasureDoor());

        caveSceneState.SetBool("treasureDoorOpen", true);
        ipp.ssr.Add(caveSceneState, false);

        // The father dragon reads this flag to choose its one-liner group.
        dragonDialogState.SetBool("openedTreasureDoor", true); //fathertree check
        ipp.ssr.Add(dragonDialogState, false);

        GameController.Story.BackPack.Remove(ipp.pickedItem.Id, ipp.ssr);

        BackpackItemTarget target = gameObject.GetComponent<BackpackItemTarget>();
        // With the flag now set, SetUseIcon will not add the target again.
        Destroy(target);
    }

    private IEnumerator OpenTreasureDoor()
    {
        yield return new WaitForSeconds(1f);
        PlayerOneliners.SpeakOneliner(OnelinerCatagory.Awesome, 1, true, false);
    }

    private void OnClick()
    {
        // Has no distance check, so any click on the door speaks this one-liner.
        PlayerOneliners.SpeakOneliner(NeedKeyOnelinerPrefix, 1, true);
    }

    private void OnEnable()
    {
        Messenger.AddListener(Messages.BackPackChanged, OnBackpackChanged);
    }
    private void OnDisable()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackpackChanged);
    }

    private void OnBackpackChanged()
    {
        // The gotTreasure flag set below makes this run at most once; it uses its own save request
        // and executes it immediately.
        if (GameController.Story.BackPack.ContainsActorByObjectId(ActorId.PlayerMouseShoes) &&
            !GameController.Story.ActorMan.FindActorByObjectId(ActorId.PlayerMouseShoes).State.GetBool("gotTreasure"))
        {
            StateSaveRequest ssr = new StateSaveRequest();
            (GameController.Story.QuestMan).CompleteCondition(QuestId.DA4_FindDragonKey, "foundkey", ssr);
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.PlayerMouseShoes);
            actor.State.SetBool("gotTreasure", true);
            ssr.Add(actor.State, false);
            ssr.Execute();
        }
    }
}
