/*
 * Opens parts of the wisdom field scene according to story progress. Past act 4 the stone blockade
 * goes, and past act 5 the circus entrance shows open. Once the squirrel quest is done, the
 * squirrel blocker goes and its pathfinding graph update is applied. The squirrel case runs in
 * Start for saves where the quest is already complete, and through a quest-completed message while
 * the component is enabled.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBB_BoomenieWisdomfield : MonoBehaviour {
    /// <summary>
    /// Paired with OnDisable, so the listener exists only while the component is enabled.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestComplete));
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, new Callback<QuestMessageArgs>(OnQuestComplete));
    }

    private void Start()
    {
        // Example: in act 6 both this block and the circus block run; in act 5 only the blockade
        // is removed.
        if (GameController.Story.CurrentAct > 4)
        {
            GameObject blocker = GameObject.Find(SBB_BoomenieWisdomfield.StoneBlocker);
            blocker.SetActive(false);
        }

        if (GameController.Story.CurrentAct > 5)
        {
            GameObject circusEntrance = GameObject.Find(CircusEntrance);
            GameObject open = circusEntrance.FindChild(CircusOpen);
            open.SetActive(true);
            GameObject locked = circusEntrance.FindChild(CircusClosed);
            locked.SetActive(false);
        }

        if (GameController.Story.QuestMan.IsCompleted(QuestId.BA3_HelpSquirrels))
        {
            GameObject squirrelBlocker = GameObject.Find(SquirrelBlocker);
            squirrelBlocker.SetActive(false);
            GameObject updateGraph = GameObject.Find(SquirrelUpdateGraph);
            // Applies the graph update after hiding the blocker, so pathfinding reflects the freed
            // area.
            updateGraph.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
        }
    }

    private void OnQuestComplete(QuestMessageArgs args)
    {
        // Quest ids arrive as ints, so the enum is cast for the comparison. Any other completed
        // quest is ignored.
        if (args.quest.Id == (int)QuestId.BA3_HelpSquirrels)
        {
            GameObject squirrelBlocker = GameObject.Find(SquirrelBlocker);
            squirrelBlocker.SetActive(false);
            GameObject updateGraph = GameObject.Find(SquirrelUpdateGraph);
            updateGraph.GetComponent<Pathfinding.GraphUpdateScene>().Apply();
        }
    }
    
    private static readonly string SquirrelUpdateGraph = "SquirrelUpdateGraph";
    private static readonly string SquirrelBlocker = "SquirrelBlocker";
    private static readonly string CircusEntrance = "CircusEntrance";
    private static readonly string CircusOpen = "Open";
    private static readonly string CircusClosed = "Locked";
    private static readonly string StoneBlocker = "Blockade";
}
