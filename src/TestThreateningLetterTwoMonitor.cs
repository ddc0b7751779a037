/*
 * Follows the second threatening letter from discovery to examination: the quest is assignable
 * after the house search is completed, with the letter itself as giver and the examination table
 * as target. From Awake, the monitor reacts to three collected items. The time travel machine
 * design moves the letter to a school spawn point. Picking up the letter assigns this quest.
 * Collecting the machine imprint assigns the show-to-Wolf quest and ends listening. The last two
 * also play a sequence of player oneliners.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using UnityEngine;

public class TestThreateningLetterTwoMonitor : QuestMonitor
{
    private static readonly int threateningLetterOnelinerCount = 3;
    private static readonly int examinedLetterOnelinerCount = 3;
    private static readonly string threateningLetterOnelinerKey = "ThreateningLetterTwo_";
    private static readonly string examinedLetterOnelinerKey = "TimeTravelMachineWolf_";

    public TestThreateningLetterTwoMonitor()
    {
    }

    public override bool IsAssignable
    {
        get
        {
            return QuestMan.IsCompleted(QuestId.PA3_SearchKronmanHouse);
        }
    }

    public override ActorId[] Givers
    {
        get
        {
            return new ActorId[] { ActorId.ThreateningLetterTwo };
        }
    }

    public override ActorId[] Targets
    {
        get
        {
            return new ActorId[] { ActorId.EtceteraExaminationTable };
        }
    }

    protected void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    protected void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected(ActorMessageArgs args)
    {
        switch (args.actor.ActorId)
        {
            case ActorId.DesignTimeTravelMachine:
                {
                    Actor letter = GameController.Story.ActorMan.FindActorByObjectId(ActorId.ThreateningLetterTwo);
                    letter.State.CurrentScene = GlobalNames.PlanetapieCyrimexSchool;
                    letter.State.SpawnPoint = "ThreateningLetterTwoSpawn";
                    // The letter's new scene and spawn point are added to the pickup's own save
                    // request.
                    args.ssr.Add(letter.State, false);
                    break;
                }

            case ActorId.ThreateningLetterTwo:
                StartCoroutine(SpeakMultipleOneliners(threateningLetterOnelinerKey, threateningLetterOnelinerCount));
                QuestMan.AssignQuest(QuestId.PA3_TestThreateningLetterTwo, args.ssr);
                break;

            case ActorId.ImprintTimeTravelMachine:
                StartCoroutine(SpeakMultipleOneliners(examinedLetterOnelinerKey, examinedLetterOnelinerCount));
                QuestMan.AssignQuest(QuestId.PA3_ShowDesignTimeMachineToWolf, args.ssr);
                Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
                break;
        }
    }

    /// <summary>
    /// Each key is yielded in turn, so the coroutine waits on DoSpeakOneliner's result before the
    /// next key; with prefix "ThreateningLetterTwo_" and count 3, the keys are
    /// ThreateningLetterTwo_0, _1 and _2.
    /// </summary>
    private IEnumerator SpeakMultipleOneliners(string prefix, int count)
    {
        for (int i = 0; i < count; i++)
        {
            yield return PlayerOneliners.DoSpeakOneliner(string.Format("{0}{1}", prefix, i));
        }
    }
}
