/*
 * Configures the circus interior once the story state is loaded and actors have started. It sets
 * the band frogs, the after-party group and the eagle, then turns the cabaret and spectators on
 * while act 3's party is due. When binoculars have been returned, it also shows the end party with
 * its music and turns off the cabaret, spectators, after-party and every CircusTV. The static
 * party quest list and Act3QuestsComplete are also read by the act-3 outdoor scene.
 */
using Lornevel;
using Lornevel.Story;
using System.Collections;
using System.Linq;
using UnityEngine;

public class SBD_DierieACT3CircusInterior : MonoBehaviour, ISceneLoadable
{
    // Object names
    private static readonly string EaglePath                    = "Circus/NPC/NPC_Eagle";
	/// <summary>
	/// These paths have no leading slash, so Find matches them below any parent.
	/// </summary>
	private static readonly string PartyFrogsPath 				= "Circus/NPC/Frogs";
    private static readonly string AfterPartyPath               = "Circus/NPC/AfterParty";
    private static readonly string EndPartyPath                 = "/EndParty";

    // Quest ids 
    public static readonly QuestId[] questsRequiredForParty = { QuestId.DA3_BakePartyPies, QuestId.DA3_FetchRecipes, QuestId.DA3_FetchIngredients, QuestId.DA3_PaintPeacock,
                        QuestId.DA3_PurpleOracle, QuestId.DA3_MakeRainbowPaint, QuestId.DA3_CollectGifts, QuestId.DA3_WrapGifts, QuestId.DA3_GiftPaper, QuestId.DA3_PurplePaint,
                        QuestId.DA3_FetchInstruments, QuestId.DA3_PandaGamble, QuestId.DA3_MusicBox, QuestId.DA3_MarbleChamp };

    /// <summary>
    /// SetEndParty reads index 0 as the cabaret and index 1 as the spectators, so this order must
    /// be kept.
    /// </summary>
    private static readonly string[] activatedOnParty = { "/Cabaret", "/Spectators" };
    private string  endPartySongName = "Stepuptothebeat";
    /// <summary>
    /// Assigned in InitializeBehaviour before SetBand reads it.
    /// </summary>
    private bool    act3Finished = false;

    public bool IsLoadableLoaded
    {
        get;
        private set;
    }

    public bool UnregisterWhenFinished
    {
        get
        {
            return true;
        }
    }

    public static bool Act3QuestsComplete
    {
        get
        {
            // True only when every quest in questsRequiredForParty is completed.
            return questsRequiredForParty.All(GameController.Story.QuestMan.IsCompleted);
        }
    }

    void Start()
    {
        StartCoroutine(InitializeBehaviour());
    }

    private IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Story.ActorMan.AreActorsStarted)
        {
            yield return null;
        }

        // Act 3 counts as finished once the current act is above 3.
        act3Finished = GameController.Story.CurrentAct > 3;

        // First update band and party frogs, as they may disable and disturb the rest.
        SetBand();

        // The party objects show only when all the party quests are done and act 3 is not yet
        // finished.
        SetPartyActive(Act3QuestsComplete && !act3Finished);
        // Runs after SetPartyActive so the end party can switch off the cabaret and spectators
        // that SetPartyActive may have just turned on.
        SetEndParty();

        IsLoadableLoaded = true;
    }

    void SetEndParty()
    {
        GameObject endParty = GameObject.Find(EndPartyPath);
        if (endParty == null)
        {
            return;
        }

        // Hidden first, so the end party stays off unless DA1_ReturnBinoculars is completed.
        endParty.SetActive(false);

        if (!GameController.Story.QuestMan.IsCompleted(QuestId.DA1_ReturnBinoculars))
        {
            return;
        }

        endParty.SetActive(true);

        StartCoroutine(PlayPartyMusic());

        GameObject cabaret = GameObject.Find(activatedOnParty.GetValue(0).ToString());
        if (cabaret != null)
        {
            cabaret.SetActive(false);
        }

        GameObject spectators = GameObject.Find(activatedOnParty.GetValue(1).ToString());
        if (spectators != null)
        {
            spectators.SetActive(false);
        }

        GameObject afterParty = GameObject.Find(AfterPartyPath);
        if (afterParty != null)
        {
            afterParty.SetActive(false);
        }

        // Disable CircusTV: 
        GameObject circusInterior = GameObject.Find("CircusInterior");
        // Every child named CircusTV under CircusInterior is switched off.
        foreach (GameObject circusTV in circusInterior.GetChildrenByName("CircusTV"))
        {
            circusTV.SetActive(false); // Switch off set-piece TV:
        }
    }

    private IEnumerator PlayPartyMusic()
    {
        yield return StartCoroutine(GameController.Instance.MusicMan.LoadAndPlay(endPartySongName, true));
    }

    void SetBand()
    {
        GameObject frogs = GameObject.Find(PartyFrogsPath);
        GameObject afterParty = GameObject.Find(AfterPartyPath);
        GameObject eagle = GameObject.Find(EaglePath);

        QuestManager questManager = GameController.Story.QuestMan;

        // The frogs show once binoculars are returned, or during act 3 after the instruments are
        // fetched.
        frogs.SetActive(questManager.IsCompleted(QuestId.DA1_ReturnBinoculars) // group transformed by player
            || (!act3Finished && questManager.IsCompleted(QuestId.DA3_FetchInstruments))); // instruments obtained

        // The after-party shows only after act 3 and before binoculars are returned.
        afterParty.SetActive(!questManager.IsCompleted(QuestId.DA1_ReturnBinoculars) // group transformed by player
            && act3Finished);

        // This is the reverse of the outdoor eagle condition: the eagle appears here only with the
        // instruments fetched and "issatisfied" set.
        eagle.SetActive(questManager.IsCompleted(QuestId.DA3_FetchInstruments) // instruments obtained
            && ((StoryState)GameController.Story.DialogMan.GetDialogState(DialogNames.DA3_Arend)).GetBool("issatisfied")); // music box quest ready
    }

    void SetPartyActive(bool activated)
    {
        // Activate or deactivate required party objects

        // Find all party object
        var partyObjects = activatedOnParty.Select(GameObject.Find).Where(c => c != null);

        // Do it 
        foreach (GameObject partyObject in partyObjects) 
            partyObject.SetActive(activated);
    }
}
