/*
 * Speurneus both gives and is the target of this quest once the dream machine quest is done. Awake
 * subscribes to dialog-ended messages, while the Start coroutine waits for actors to start before
 * it builds the candidate table. When one of five dream sleeper dialogs ends, the matching
 * numbered placeholder on the candidate list's checklist is replaced by that actor's name with
 * value 1. The updated state is then added to the message's save request.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class FindDreamSleepersMonitor : QuestMonitor
{
    /// <summary>
    /// Keyed by dialog name; each value pairs the placeholder checklist key with the display name
    /// that replaces it.
    /// </summary>
    private Dictionary<string, KeyValuePair<string, string>> _candidates;

    public override bool IsAssignable => QuestMan.IsCompleted(QuestId.PA1_MakeDreamMachine);

    public override ActorId[] Givers => new[] {ActorId.Speurneus};

    public override ActorId[] Targets => new[] {ActorId.Speurneus};

    /// <summary>
    /// Polls once per frame; the name lookups in FillCandidates need started actors.
    /// </summary>
    private IEnumerator Start()
    {
        while (!GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }
        
        FillCandidates();
    }

    private void FillCandidates()
    {
        //some eyeshine creatures don't have a dream sleeper present (like mr. wu) or4 arent clickable (nyika), 
        //these are automatically found when entering the level
        _candidates = new Dictionary<string, KeyValuePair<string, string>>
        {
            {DialogNames.PA1_MQDreamSleeper, new KeyValuePair<string, string>("1.", GameController.Story.ActorMan.FindActorByObjectId(ActorId.MadameQ).NPCName)},
            {DialogNames.PA1_AlienRudyDreamSleeper, new KeyValuePair<string, string>("2.", GameController.Story.ActorMan.FindActorByObjectId(ActorId.AlienRudy).NPCName)},
            {DialogNames.PA1_NyalaDreamSleeper, new KeyValuePair<string, string>("3.", GameController.Story.ActorMan.FindActorByObjectId(ActorId.Nyala).NPCName)},
            {DialogNames.PA1_JimmyDreamSleeper, new KeyValuePair<string, string>("4.", GameController.Story.ActorMan.FindActorByObjectId(ActorId.Jimmy).NPCName)},
            {DialogNames.PA1_BettinaDreamSleeper, new KeyValuePair<string, string>("5.", GameController.Story.ActorMan.FindActorByObjectId(ActorId.Betinna).NPCName)},
        };
    }

    private void Awake()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        // Dialogs outside the table are ignored and leave the checklist unchanged.
        if (_candidates.ContainsKey(args.dialog))
        {
            var actor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.DreamCandidateList);
            var checklist = actor.State.GetObject("checklist");
            var kvp = _candidates[args.dialog];
            // Example: the Jimmy dialog ending removes key "4." and adds Jimmy's NPC name with
            // value 1.
            checklist.Remove(kvp.Key);
            checklist.Add(kvp.Value, 1d);
            // The modified object is written back and the state flagged dirty so the save request
            // persists it.
            actor.State.SetObject("checklist", checklist);
            actor.State.FlagAsDirty();
            args.ssr.Add(actor.State);
        }
    }
}
