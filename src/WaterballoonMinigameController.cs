/*
 * Controls the water-balloon throwing game's entrance. Backpack, dialog-end and throw-game
 * messages all feed CheckBackpack, which decides whether this object's collider or the sign's
 * collider can be used. That depends on whether the submission dialog is finished and a balloon
 * bag is carried. While a game runs, the penguins and sign are hidden. When it ends, they return,
 * leftover balloons are destroyed, and first-play and win flags go into the scene state.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

using Lornevel;
using Lornevel.Story;

public class WaterballoonMinigameController : MonoBehaviour
{
    /// <summary>
    /// Oneliner keys cycled in order, one per call to Next.
    /// </summary>
    public static readonly Playlist<string> BalloonBagOneliners = new Playlist<string>("A5_6", "A5_7", "A5_8", "A5_9");
    
    private readonly float EntranceInteractionDistance = 8f;

    private GameObject pinguins;
    private GameObject messagebox;
    private SceneState sceneState;

    void Awake()
    {
        // Each subscription here has a matching removal in OnDestroy; keep the two lists in step.
        Messenger.AddListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.AddListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
        Messenger.AddListener<bool>(Messages.ThrowGameStarted, OnThrowGameStarted);
    }

    void OnDestroy()
    {
        Messenger.RemoveListener(Messages.BackPackChanged, OnBackPackChanged);
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
        Messenger.RemoveListener<bool>(Messages.ThrowGameEnded, OnThrowGameEnded);
        Messenger.RemoveListener<bool>(Messages.ThrowGameStarted, OnThrowGameStarted);
    }

    /// <summary>
    /// Waits until the story state is loaded before reading the scene state and looking up the
    /// sign.
    /// </summary>
    IEnumerator Start()
    {
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        messagebox = GameObject.Find("bordje");
        sceneState = GameController.Story.SceneStateMan.GetCurrentSceneState();
        CheckBackpack();
    }
    
    public void ShowOneliner(GameObject go)
    {
        // Inclusive distance check: at exactly 8 units the player still speaks the oneliner.
        if (Vector3.Distance(go.transform.position, MonoSingleton<GameController>.Instance.Player.transform.position) <= EntranceInteractionDistance)
        {
            PlayerOneliners.SpeakOneliner(BalloonBagOneliners.Next(),1.5f,true);
        }
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen)
        {
            CheckBackpack();
        }
    }

    private void OnBackPackChanged()
    {
        CheckBackpack();
    }

    /// <summary>
    /// After the dialog, carrying a bag enables the sign and disables this entrance; no bag does
    /// the opposite. Before the dialog only this entrance is disabled, and the sign's collider is
    /// left unchanged.
    /// </summary>
    private void CheckBackpack()
    {
        if (GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA5_DealSpeurneus_SubmissieWaterballonnen))
        {
            var backPack = GameController.Story.BackPack;
            if (backPack.ContainsActorByObjectId(ActorId.BalloonBag))
            {
                GetComponent<BoxCollider>().enabled = false;
                messagebox.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                GetComponent<BoxCollider>().enabled = true;
                messagebox.GetComponent<BoxCollider>().enabled = false;
            }
        }
        else
        {
            GetComponent<BoxCollider>().enabled = false;
        }
    }

    private void OnThrowGameStarted(bool started)
    {
        // The penguins are looked up each time a game starts; OnThrowGameEnded relies on this
        // reference having been set.
        pinguins = GameObject.Find("Pinguins");
        pinguins.SetActive(false);

        messagebox.SetActive(false);
    }

    void OnConfirmationClicked()
    {
        var backPack = GameController.Story.BackPack;
        var actor = backPack.GetFirstActorByObjectId(ActorId.BalloonBag);
        // Removes one bag per confirmation and does nothing when none is carried.
        if (actor != null)
        {
            var request = new StateSaveRequest();
            backPack.Remove(actor.Id, request);
            request.Execute();
        }
    }

    private void OnThrowGameEnded(bool won)
    {
        // The first finished game sets the flag, saves it and makes the character recheck its
        // loader; later games skip this.
        if (!sceneState.GetBool("startedminigame"))
        {
            sceneState.SetBool("startedminigame", true);
            new StateSaveRequest(sceneState, false).Execute();

            var speurneus = GameController.Story.ActorMan.FindActorByObjectId(ActorId.Speurneus);
            speurneus.ForceLoaderCheck();
        }
        if (won)
        {
            // The win flag is only ever set to true here, so a later loss does not clear it.
            sceneState.SetBool("wonminigame", true);
            new StateSaveRequest(sceneState, false).Execute();
        }

        pinguins.SetActive(true);
        RestartPinguinAnims();
        RemoveBalloons();

        messagebox.SetActive(true);
        CheckBackpack();
    }
    
    private void RestartPinguinAnims()
    {
        // Skips the animation restart if the penguins ended up inactive.
        if (!pinguins.activeSelf)
        {
            return;
        }

        foreach (var pinguin in pinguins.GetChildrenByName("NPC_Penguin"))
        {
            // Each penguin's trigger name comes from its own RandomAnimationOffset component.
            pinguin.GetComponent<Animator>().SetTrigger(pinguin.GetComponent<RandomAnimationOffset>().animName);
        }
    }

    static void RemoveBalloons()
    {
        // A cheap early exit when no spawned balloon is found.
        if (GameObject.Find("Balloon(Clone)") == null)
        {
            return;
        }

        // FindObjectsOfType returns only active objects, so inactive balloon clones are not
        // destroyed.
        foreach (var balloon in from obj in FindObjectsOfType(typeof(GameObject)) as GameObject[]
            where obj.name == "Balloon(Clone)"
            select obj)
        {
            Destroy(balloon);
        }
    }
}
