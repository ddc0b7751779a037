using System.Collections;
using Lornevel;
using Lornevel.Loca;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The questlog's detail pane of one quest: its picture, title, description and how many of its
/// conditions are done, with the description read out. The questlog's back button hides it again
/// (UGUIQuestlogController.HideQuestDetail).
/// </summary>
public class UGUIQuestDetail : MonoBehaviour
{
    public RawImage questImage;
    public Text title;
    public Text description;
    public Text progress;

    public Quest Quest { get; private set; }

    private UGUIQuestlogController Questlog
    {
        get { return GetComponentInParent<UGUIQuestlogController>(); }
    }

    public void Show(Quest quest)
    {
        Quest = quest;
        gameObject.SetActive(true);

        if (title != null)
        {
            title.text = TextLocalization.Get("quest_" + quest.Name + "_Title");
        }
        if (description != null)
        {
            description.text = TextLocalization.Get("quest_" + quest.Name + "_Description");
        }
        if (progress != null)
        {
            int nbConditions = quest.NbConditions;
            progress.gameObject.SetActive(nbConditions > 1);
            progress.text = string.Format("{0}/{1}", quest.NbCompletedConditions, nbConditions);
        }
        if (questImage != null)
        {
            questImage.texture = quest.Image;
        }

        StopAllCoroutines();
        StartCoroutine(PlayDescription(quest));
    }

    public void Hide()
    {
        StopAllCoroutines();
        Quest = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The quest's audio loads on first demand; the description is read once it is there.
    /// </summary>
    private IEnumerator PlayDescription(Quest quest)
    {
        yield return StartCoroutine(quest.LoadAudio());
        UGUIQuestlogController questlog = Questlog;
        if (Quest == quest && questlog != null && quest.descrAudio != null)
        {
            questlog.PlayAudio(quest.descrAudio, true);
        }
    }
}
