/*
 * After the sample is used, marks it as received in the actor's state and queues that state for
 * saving. It then waits for the item display panel to open and close before the player speaks a
 * line.
 */
using System.Collections;
using Lornevel.Story;

public class SBA_Kuurkweker_AnalyseSamplePortAquas : DefaultStoryBehaviour
{
    protected override void AfterItemPickedActions(StateSaveRequest ssr, ItemPickedParams ipp)
    {
        Actor.State.SetBool(SBA_Kuurkweker_AnalyseSamplePortAquas_Loader.receivedSampleProp, true);
        ssr.Add(Actor.State, false);

        StartCoroutine(DoWaitToSpeakOneliner());
    }

    IEnumerator DoWaitToSpeakOneliner()
    {
        UIController ui = UIController.Instance;
        // Waits for the panel to open first; checking only for a closed panel would pass at once,
        // before the item is shown.
        while (!ui.IsPanelActive("DisplayItemPanel"))
            yield return null;
        while (ui.IsPanelActive("DisplayItemPanel"))
            yield return null;
        PlayerOneliners.SpeakOneliner("SampleNoResult", 1f, true);
    }
}
