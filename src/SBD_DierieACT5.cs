/*
 * Sets up the act-5 scene once the story state loads. It finds the entrances, the pin-code TV and
 * its triggers, the monkey salon entrance and the sliding wall by name, starts the TV in its
 * inverted drop-down animation and hides each entrance whose open quest is done. If the pin is
 * found the salon opens; otherwise the TV and its triggers appear after the penguins are driven
 * away. After a given dialog, it swaps the shop's wrapping paper for a balloon bag. Quest
 * completions, listened for from Awake to OnDestroy, update the entrances and the salon.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SBD_DierieACT5 : MonoBehaviour, ISceneLoadable
{
    GameObject redEntrance;
    GameObject purpleEntrance;
    GameObject blueEntrance;
    GameObject tvPinCodeEnterTrigger;
    GameObject tvPinCodeExitTrigger;
    GameObject apenSalonIn;
    GameObject monkeyBuildingSlidingWall;
    GameObject tvPinCode;
    TvPinCodeBehaviour tvPinCodeBehaviour;

    public bool IsLoadableLoaded
    {
        get;
        private set;
    }

    /// <summary>
    /// Nothing here assigns it, so it reads false, while the other scene classes here return true.
    /// </summary>
    public bool UnregisterWhenFinished
    {
        get;
        private set;
    }

    private void Awake()
    {
        // Registered in Awake and removed in OnDestroy, so the listener stays active for the whole
        // life of the object, even while it is disabled.
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    private IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        // Get object from scene:
        apenSalonIn = GameObject.Find("ApenSalonIn");
        monkeyBuildingSlidingWall = GameObject.Find("MonkeyBuildingSlidingWall");
        tvPinCodeEnterTrigger = GameObject.Find("TvPinCodeTriggerEnter");
        tvPinCodeExitTrigger = GameObject.Find("TvPinCodeTriggerExit");
        redEntrance = GameObject.Find("RedEntrance");
        purpleEntrance = GameObject.Find("PurpleEntrance");
        blueEntrance = GameObject.Find("BlueEntrance");
        tvPinCode = GameObject.Find("TvPinCode");
        tvPinCodeBehaviour = tvPinCode.GetComponent<TvPinCodeBehaviour>();
        tvPinCodeBehaviour.PlayInvertedDropDownAnim();

        EnableEntrances();
        EnableApenSalonEntrance();

        // The shop swap happens only once this dialog has finished.
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen))
        {
            CheckWaterBalloonsStock();
        }

        // Report back to SceneLoader:
        IsLoadableLoaded = true;
    }

    private void PlayDropDownAnim(Collider col)
    {
        // Reacts only to the player's collider; any other collider is ignored.
        if (col.gameObject != GameController.Instance.Player)
        {
            return;
        }
        tvPinCodeBehaviour.PlayDropDownAnim();
    }

    private void PlayInvertedDropDownAnim(Collider col)
    {
        if (col.gameObject != GameController.Instance.Player)
        {
            return;
        }
        tvPinCodeBehaviour.PlayInvertedDropDownAnim();
    }

    private void EnableApenSalonEntrance()
    {
        // Once the pin is found, the salon is open and the wall, TV and triggers are off. Before
        // that, the wall's collider is on and the TV and its triggers wait for DriveAwayPenguins.
        if (GameController.Story.QuestMan.IsCompleted(QuestId.DA5_FindPIN))
        {
            apenSalonIn.SetActive(true);
            monkeyBuildingSlidingWall.SetActive(false);
            tvPinCode.SetActive(false);
            tvPinCodeEnterTrigger.SetActive(false);
            tvPinCodeExitTrigger.SetActive(false);
        }
        else
        {
            monkeyBuildingSlidingWall.GetComponent<Collider>().enabled = true;
            apenSalonIn.SetActive(false);
            tvPinCode.SetActive(GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins));
            tvPinCodeEnterTrigger.SetActive(GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins));
            tvPinCodeExitTrigger.SetActive(GameController.Story.QuestMan.IsCompleted(QuestId.DA5_DriveAwayPenguins));
        }
    }

    private void CheckWaterBalloonsStock()
    {
        StateSaveRequest request = new StateSaveRequest();

        // Get shop instance:
        Shop m_Shop = GameController.Story.ShopMan.GetShop(ShopId.Esmeralda);

        ActorManager instance = GameController.Story.ActorMan;

        // Remove wrapping paper from paper:
        List<Actor> toRemove = new List<Actor>();
        // Matching actors are collected first and removed afterwards in one DoNotSetForSale call.
        List<Actor> tempShop = m_Shop.GetActors();
        foreach (Actor actor in tempShop)
        {
            if (WrappingPaper.WrappingPaperIds.Contains((int)actor.ActorId))
            {
                toRemove.Add(actor);
            }
        }

        m_Shop.DoNotSetForSale(toRemove, request);

        // Give Kirviky shop the balloons:
        if (!m_Shop.ContainsActorByObjectId(ActorId.BalloonBag))
        {
            Actor actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.BalloonBag);
            m_Shop.SetForSale(actor, request);
        }

        // Write shop state to text file:
        request.Execute();
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        // Completion of quest 62, 63 or 64 re-checks the entrances, and quest 65 opens the salon
        // entrance.
        if (args.quest.Id == 62 || args.quest.Id == 63 || args.quest.Id == 64)
        {
            EnableEntrances();
        }
        if (args.quest.Id == 65)
        {
            apenSalonIn.SetActive(true);
        }
    }

    private void EnableEntrances()
    {
        if (redEntrance != null)
        {
            // Each entrance stays active until its matching open quest is completed; entrances
            // that were not found are skipped.
            redEntrance.SetActive(!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenRedEntrance));
        }

        if (purpleEntrance != null)
        {
            purpleEntrance.SetActive(!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenPurpleEntrance));
        }

        if (blueEntrance != null)
        {
            blueEntrance.SetActive(!GameController.Story.QuestMan.IsCompleted(QuestId.DA5_OpenBlueEntrance));
        }
    }
}
