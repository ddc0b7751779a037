/*
 * Drives a vault that is revealed by clicking a portrait and opened by dropping the secret pincode
 * on it. Both stages are stored as bools in the actor state and saved as soon as they are set.
 * DoInit replays them through KnightsRoomVault passing false, while the live click and pick paths
 * pass true. The pincode target exists only between discovery and opening.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Lornevel;
using Lornevel.Story;

public class SBQ_KnightsRoomVault : StoryBehaviour
{
    private static readonly string DiscoveredProperty = "discovered";
    private static readonly string OpenedProperty = "opened";

    private bool Discovered
    {
        get { return Actor.State.GetBool(DiscoveredProperty); }
        // Each set saves the whole actor state on its own request.
        set { Actor.State.SetBool(DiscoveredProperty, value); StateSaveRequest.SaveState(Actor.State); }
    }

    private bool Opened
    {
        get { return Actor.State.GetBool(OpenedProperty); }
        set { Actor.State.SetBool(OpenedProperty, value); StateSaveRequest.SaveState(Actor.State); }
    }

    private KnightsRoomVault vault;
    private BackpackItemTarget target;

    protected override void DoInit()
    {
        vault = GetComponent<KnightsRoomVault>();
        
        if(Discovered)
        {
            vault.RevealTerminal(false);
            if(!Opened)
            {
                CreateTarget();
                
            }
            else
            {
                vault.OpenVault(false);
            }
        }
    }

    /// <summary>
    /// Only the first click counts; later clicks return early.
    /// </summary>
    public void OnPortraitClicked()
    {
        if(Discovered)
        {
            return;
        }

        Discovered = true;
        vault.RevealTerminal(true);

        CreateTarget();
    }

    private void CreateTarget()
    {
        target = vault.gameObject.AddComponent<BackpackItemTarget>();
        target.Init(this.Info.UseIconAnchor, ActorId.SecretPincode);
    }

    private void OnItemPicked(ItemPickedParams ipp)
    {
        Destroy(target);

        // Opened is saved by its setter, apart from ipp.ssr, which carries the quest condition
        // below.
        Opened = true;
        vault.OpenVault(true);

        GameController.Story.QuestMan.CompleteCondition(QuestId.QA4_FindSecondPinnenpin, QuestConditions.QA4_FindSecondPinnenpin.Foundpin, ipp.ssr);
        Actions.PressedButtonAction("SafeBreaker");
    }
}
