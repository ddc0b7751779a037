/*
 * Turns Yuki's swamp atmosphere on while the pie and shake quest is unfinished and off once it
 * completes. Loading the swamp scene activates it if the quest is not yet completed, and the
 * completion message deactivates it in whatever scene is current. Both paths go through one
 * helper. The helper makes no change when the current scene has no behaviour object or no
 * atmosphere component.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class MakePieAndShakeForYukiMonitor : QuestMonitor
{
    public override bool IsCompleted
    {
        get
        {
            return GameController.Story.QuestMan.IsCompleted(AssociatedQuest);
        }
    }

    public override bool IsAssignable
    {
        get
        {
            // Offerable once the vitamins quest is completed.
            return GameController.Story.QuestMan.IsCompleted(QuestId.VA1_FindVitamins);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.Yuki };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.Yuki };
        }
    }

    private static readonly QuestId AssociatedQuest = QuestId.VA1_MakePieAndShakeForYuki;

    public override void StartMonitor()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
        Messenger.AddListener<string>(Messages.SceneLoaded, new Callback<string>(OnSceneLoaded));
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestCompleted));
        Messenger.RemoveListener<string>(Messages.SceneLoaded, new Callback<string>(OnSceneLoaded));
    }

    private void OnQuestCompleted(QuestMessageArgs args)
    {
        if (args.quest.Id == (int)AssociatedQuest)
        {
            ToggleYukiAtmosphereIfPossible(false);
        }
    }

    private void OnSceneLoaded(string scene)
    {
        // Only the swamp scene carries this atmosphere; every other scene load is ignored.
        if (scene != GlobalNames.VernieSwamp)
            return;

        if (!GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
        {
            ToggleYukiAtmosphereIfPossible(true);
            return;
        }
    }

    /// <summary>
    /// Looks up the current scene's behaviour object, then the atmosphere component on it; if
    /// either is missing, the call ends with no change.
    /// </summary>
    private void ToggleYukiAtmosphereIfPossible(bool activate)
    {
        GameObject go = GameController.Story.SceneStateMan.CurrentSceneBehaviourObject;
        if (go == null)
            return;

        SBV_VernieSwamp_YukiAtmosphere yukiAtmos = go.GetComponent<SBV_VernieSwamp_YukiAtmosphere>();
        if (yukiAtmos == null)
            return;

        if (activate)
            yukiAtmos.ActivateAtmosphere(false);
        else
            yukiAtmos.DeactivateAtmosphere(false);
    }
}
