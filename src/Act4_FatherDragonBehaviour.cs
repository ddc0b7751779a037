/*
 * Gives the father dragon one-liners only. DoInit builds two groups of three sentence keys, and
 * each in-range click replaces any current balloon with a sentence from a group chosen by a dragon
 * dialog flag.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;

public class Act4_FatherDragonBehaviour : StoryBehaviour
{
    private OnelinerCollection FatherDragonOneliners;
    private int OneLinerIndex;

    protected override void DoInit()
    {
        FatherDragonOneliners = new OnelinerCollection(new object[]{

            //0; condor has treasure key 
            Enumerable.Range(1, 3).Select(i => "oneliner_PapaDraakSchatGevonden_0" + i).ToArray(),

            //1; player has treasure key
            Enumerable.Range(1, 3).Select(i => "oneliner_PapaDraakSchatVerloren_0" + i).ToArray()
        });
    }

    protected override void OnClickInRange()
    {
        ShowOnelinerBalloon();
    }

    private void ShowOnelinerBalloon()
    {
        UGUIBalloonController.RemoveBalloons(gameObject);

        Lornevel.Story.DialogState dragonDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Draken);

        // The treasure door sets "openedTreasureDoor" when the key is used; true picks group 0 and
        // false picks group 1.
        OneLinerIndex = dragonDialogState.GetBool("openedTreasureDoor") ? 0 : 1;

        MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(BalloonParams.CreateBalloonParams(gameObject, FatherDragonOneliners.GetSentence(OneLinerIndex), null, 1f));
    }
}
