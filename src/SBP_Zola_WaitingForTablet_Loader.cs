/*
 * Places Zola at her Lycia spawn. Until the hacking-device quest is assigned, she runs the
 * waiting-for-tablet behaviour: clicking her plays a tablet hint dialog, and using the tablet on
 * her plays another dialog that assigns that quest. The loader is ready for the act 2 loader once
 * the story is past act 1.
 */
using Lornevel;
using Lornevel.Story;

public class SBP_Zola_WaitingForTablet_Loader : StoryBehaviourLoader
{
    protected override string NextStoryStateLoader {
        get {
            return ("SBP_Zola_StartAct2_Loader");
        }
    }

    protected override bool ActiveInStory {
        get {
            return (!StoryBehaviourLoader.QuestMan.IsAssigned (QuestId.PA1_MakeHackingDevice));
        }
    }

    public override bool IsReadyForNextBehaviour {
        get {
            // For example, act 2 gives 2 > 1 and the loader is ready; act 1 does not.
            return (GameController.Story.CurrentAct > 1);
        }
    }

    public override void SetActiveStoryState ()
    {
        Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
        Actor.State.SpawnPoint = "ZolaSpawnLycia";
        if (ActiveInStory) {

            var parameters = this.ApplyBehaviourParameters<DefaultStoryBehaviourParameters> ();
            parameters.OnClickDialog = DialogNames.PA1_ZolaOnClickTablet;
            parameters.UseIconItem = ActorId.TabletZola;
            parameters.OnItemDialog = DialogNames.PA1_ZolaUseIconTablet;
            parameters.ActionsOnItem.AddQuestToAssign (QuestId.PA1_MakeHackingDevice);

            Actor.State.CurrentBehaviour = "SBP_Zola_WaitingForTablet";
        } 
        else
        {
            Actor.State.CurrentBehaviour = string.Empty;
        }
    }

    void Awake ()
    {
        Messenger.AddListener (Messages.ActChanged, OnActChanged);
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener (Messages.ActChanged, OnActChanged);
    }

    /// <summary>
    /// Reinitialize on every act change, because readiness depends on the current act.
    /// </summary>
    void OnActChanged ()
    {
        Actor.ForceInitialize ();
    }
}
