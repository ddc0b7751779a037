/*
 * Locks every PieCorner while the DA1_RepayHap quest is unassigned and unlocks them all when that
 * quest is assigned. Start registers this behaviour as a loadable and waits for the story state.
 * It then marks itself loaded and activates banana item spawning through an executed save request.
 */
using System.Collections;
using Lornevel;
using System.Linq;
using Lornevel.Story;
using UnityEngine;

public class SBD_Refectorium_MakingPie : MonoBehaviour, ISceneLoadable
{
    private bool finished;

    public bool IsLoadableLoaded
    {
        get
        {
            return finished;
        }
    }

    public bool UnregisterWhenFinished { get { return true; } }

    // Use this for initialization
    private IEnumerator Start()
    {
        MonoSingleton<GameController>.Instance.RegisterLoadable(this);

        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA1_RepayHap))
		{
			FindObjectOfType<PieCorner>().SetPieCornerLocked(true);
		}

		if (!GameController.Story.QuestMan.IsAssigned(QuestId.DA1_RepayHap))
		{
			foreach (PieCorner pie in FindObjectsOfType<PieCorner>().ToList())
			{
				pie.SetPieCornerLocked(true);
			}
		}

		finished = true;

		StateSaveRequest ssr = new StateSaveRequest();
		GameController.Story.Storage.ActivateItemSpawning(ActorId.Bananas, ssr);
		ssr.Execute();
    }

	void OnEnable()
	{
		Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestAssigned);
	}

	void OnQuestAssigned(QuestMessageArgs args)
	{
		// Start applies only the locked state on load; this handler unlocks the corners if the
		// quest is assigned while the scene is open.
		if (args.quest.Id == (int)QuestId.DA1_RepayHap)
		{
			foreach (PieCorner pie in FindObjectsOfType<PieCorner>().ToList())
			{
				pie.SetPieCornerLocked(false);
			}
		}
	}
}
