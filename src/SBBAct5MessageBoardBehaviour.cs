/*
 * Shows a downloaded drawing on a board from act 5 on. Initialize waits for story state, destroys
 * the board in act 4 or earlier, and hides the "SearchMessage" child. It then loads the drawing
 * only if the actor has an "image" value and the search-message quest has completed
 * currentCondition. Quest update and completion messages, heard while enabled, run the same load
 * later if the drawing is still hidden.
 */
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class SBBAct5MessageBoardBehaviour : MonoBehaviour, IClonableBehaviour
{
    /// <summary>
    /// Quest condition that must be completed before the drawing shows; CopyTo carries it to
    /// clones.
    /// </summary>
    public string currentCondition;
    private GameObject visualDrawing;
    /// <summary>
    /// One download shared by every UpdateMaterial run, so a repeat load waits on the same request
    /// instead of starting another.
    /// </summary>
    private WWW image;

    private void Start()
    {
        // Cached before the coroutine starts because Initialize and OnQuestChanged both use it.
        visualDrawing = transform.Find("SearchMessage").gameObject;
        StartCoroutine(Initialize());
    }

    private void OnEnable()
    {
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestChanged);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestChanged);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestChanged);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestChanged);
    }

    private void OnQuestChanged(QuestMessageArgs args)
    {
        // The hidden-renderer check keeps an already shown drawing from loading twice.
        if (args.quest.Id == (int)QuestId.BA5_SpreadSearchMessage &&
            !visualDrawing.gameObject.GetComponent<Renderer>().enabled &&
            args.quest.HasCompletedCondition(currentCondition))
            StartCoroutine(UpdateMaterial());
    }

    private IEnumerator Initialize()
    {
        while (!GameController.Story.IsStoryStateLoaded) yield return null;

        // For example, act 4 removes the board and act 5 keeps it.
        if (GameController.Story.CurrentAct <= 4)
        {
            Destroy(gameObject);
        }
        else
        {
            visualDrawing.gameObject.GetComponent<Renderer>().enabled = false;

            if (!GetComponent<ActorInfo>().Actor.State.HasValue("image")) yield break; //check if the board actually has a drawing

            Quest q = GameController.Story.QuestMan.GetQuest(QuestId.BA5_SpreadSearchMessage);
            if (q.HasCompletedCondition(currentCondition))
                StartCoroutine(UpdateMaterial());
        }
    }

    private IEnumerator UpdateMaterial()
    {
        string imageName = GetComponent<ActorInfo>().Actor.State.GetString("image");
        if (string.IsNullOrEmpty(imageName)) yield break;

        string url = DrawingInfo.GetUrl(imageName);

        if(image == null)
            image = new WWW(url);
        yield return image;

        if (string.IsNullOrEmpty(image.error))
        {
            visualDrawing.gameObject.GetComponent<Renderer>().enabled = true;

            // Sized from the downloaded texture, with mipmaps, before copying the image into it.
            Texture2D imageTexture = new Texture2D(image.texture.width, image.texture.height, TextureFormat.ARGB32, true);
            image.LoadImageIntoTexture(imageTexture);
            visualDrawing.GetComponent<Renderer>().material.mainTexture = imageTexture;
        }
        else
        {
            Debug.LogError(string.Format("Failed to load {0}: {1}", imageName, image.error));
        }
    }

    public MonoBehaviour CopyTo(GameObject obj)
    {
        SBBAct5MessageBoardBehaviour newObj = obj.AddComponent<SBBAct5MessageBoardBehaviour>();
        newObj.currentCondition = currentCondition;
        return newObj;
    }
}
