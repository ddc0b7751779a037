/*
 * Shows a character reading a book until clicked, then runs a dialog. DoInit detaches the book
 * child, lowers it with a downward raycast, and highlights both only if the behaviour is
 * unfinished. A click stops the book animation and starts the dialog. The dialog end replays the
 * book animation, completes the exploration quest condition and saves the behaviour as done
 * through the dialog's save request.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Lornevel;

public class SBD_Kosmon_IntroKosmon : StoryBehaviour {

    string dialogName;
    enum MyStates { Reading, InDialog }
    MyStates myState;
    GameObject book;

    protected override void DoInit()
    {
        dialogName = Actor.CurrentDialog;
        book = transform.Find("DrKosmonBoek").gameObject;
        // Detaching keeps the book in place in the world regardless of the actor's movements.
        book.transform.parent = null;
        // The highlights are added only on the first visit; a finished behaviour shows the book
        // without them.
        if (Actor.State.CurrentBehaviourState != GlobalNames.NextBehaviour)
        {
            Actor.Highlighted = true;
            book.AddComponent<ActorHighlight>();
        }
        Ray downwardsRay = new Ray(transform.position, Vector3.down);
        RaycastHit hitInfo;
        if (Physics.Raycast(downwardsRay, out hitInfo))
        {
            // Moves the book by the ground height under the actor: an actor at y 3 with a hit 2
            // units below gives an offset of 1.
            book.transform.Translate(new Vector3(0, transform.position.y - hitInfo.distance, 0));
        }
        book.SetActive(true);
        animator.SetTrigger("Reading");
        myState = MyStates.Reading;
        StartCoroutine(RunMyBehaviour());
    }

    /// <summary>
    /// Only idles; the state changes happen in the click and dialog handlers.
    /// </summary>
    IEnumerator RunMyBehaviour() {
            while (true)
            {
                while (Suspended) { yield return null; }
                switch (myState)
                {
                    case MyStates.Reading:
                        break;
                    case MyStates.InDialog:
                        break;
                }
                yield return null;
            }
    }

    protected override void OnClickInRange()
    {
        // There is no state check, so every click starts the dialog and adds another listener.
        myState = MyStates.InDialog;
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        book.GetComponent<Animation>().Stop();
        GameController.Story.StartDialog(dialogName);
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        if (args.dialog != dialogName) { return; }
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        if(book == null) { Debug.LogError("Book not found!"); }
        else
        {
            ActorHighlight highlight = book.GetComponent<ActorHighlight>();
            if(highlight != null) { highlight.enabled = false; }
            book.GetComponent<Animation>().Play();
        }
        
        GameController.Story.QuestMan.CompleteCondition(QuestId.DA1_ExploreLornevel, QuestConditions.DA1_ExploreLornevel.IntroKosmon, args.ssr);
        Actor.Highlighted = false;
        // Marks the behaviour done, so the next DoInit skips the highlights.
        Actor.State.CurrentBehaviourState = GlobalNames.NextBehaviour;
        Actor.State.CurrentQuestStatus = QuestNavInfo.QuestIconType.Inactive;
        Actor.State.SetBool("readyforintromonocle", true);
        args.ssr.Add(Actor.State);
    }

    /// <summary>
    /// Stopping before playing restarts the book animation from its beginning.
    /// </summary>
    void OnBookAnimStart()
    {
        book.GetComponent<Animation>().Stop();
        book.GetComponent<Animation>().Play();
    }
}
