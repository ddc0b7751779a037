/*
 * Drives the bee queen in act four. She gives the flowers-for-bees quest, takes flowers through a
 * backpack use icon, and hands out a honey pot when the flower dialog reaches its end node. Once
 * the story state and the player exist, UpdateState picks dialog mode or one-liner mode from quest
 * and dialog progress, and SetState refreshes the use icon on each mode change. Flowers given are
 * stored by name in the flowersGiven array of the use-icon dialog state. The length of that array
 * drives both the quest conditions and whether the use icon is still offered.
 */
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System.Collections;

[RequireComponent(typeof(ActorHighlight))]
[RequireComponent(typeof(DialogPortraitContainer))]
public class Act4_BeeBehaviour : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Clicks work within 5 units of the player; the use icon appears within 4.
    /// </summary>
    static readonly float InteractionDistance = 5f;
    static readonly float ShowIconDistance = 4f;

    /// <summary>
    /// Dialog node ids that OnDialogEnded reacts to.
    /// </summary>
    static readonly int EndOfFlowersUseIconNode = 1;
    static readonly int HoneyForIcebearNode = 56;
    /// <summary>
    /// Object ids of the items the bee accepts. One of the four can be left over, because the use
    /// icon stops being offered once three are recorded.
    /// </summary>
    static readonly int[] FlowerIds = new int[]
    {
        276, 277, 278, 125
    };

    static readonly string OnelinerAnchorName = "OneLinerAnchor";
    static readonly string BeeName = "BeeQueen";
    static readonly string BeeUseTargetName = "BeeUseTarget";
    static readonly string BeeNavPoint = "navpoint15";

    /// <summary>
    /// Uninitialized is the enum default, so the first SetState call always takes effect.
    /// </summary>
    enum MyStates
    {
        Uninitialized,
        InDiag,
        Oneliners,
    }
    MyStates myState;

    OnelinerCollection BeeOneliners;
    DialogState beeDialogState;
    DialogState owlDialogState;
    SceneState sceneStateDierieAct1;

    Dictionary<string, Texture2D> dialogParams;

    void Start()
    {
        dialogParams = GetComponent<DialogPortraitContainer>().AsDictionary;

        StartCoroutine(InitializeBehaviour());
    }

    IEnumerator InitializeBehaviour()
    {
        while (!GameController.Story.IsStoryStateLoaded || !GameController.Instance.HasPlayer)
        {
            yield return null;
        }

        // Range(3, 4) yields 3, 4, 5, 6, giving keys oneliner_Bij_A4_3 to oneliner_Bij_A4_6.
        BeeOneliners = new OnelinerCollection(new object[] { Enumerable.Range(3, 4).Select(i => "oneliner_Bij_A4_" + i).ToArray() });

        beeDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_BijenUseIcon);
        owlDialogState = GameController.Story.DialogMan.GetDialogState(DialogNames.DA4_Uilen);
        // This scene state is fetched by scene name rather than as the current scene, and the
        // bee's quest nav icons are kept in it.
        sceneStateDierieAct1 = GameController.Story.SceneStateMan.GetSceneState(GlobalNames.DierieAct1SceneName);

        UpdateState();
    }

    void UpdateState()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;
        QuestManager questMan = GameController.Story.QuestMan;

        bool flowersQuestDone = questMan.IsCompleted(QuestId.DA4_FlowersForBees);
        bool madameQDone = dialogMan.IsDialogFinished(DialogNames.DA4_MadameQ);

        // Dialog mode lasts from the end of DA4_MadameQ until the flowers quest is completed.
        // Before and after that window, the bee only speaks one-liners.
        if (madameQDone && !flowersQuestDone)
        {
            SetState(MyStates.InDiag);
        }
        else
        {
            SetState(MyStates.Oneliners);
        }
    }

    void SetState(MyStates state)
    {
        if (state == myState)
        {
            return;
        }

        myState = state;

        ActorHighlight highlight = GetComponent<ActorHighlight>();

        switch (state)
        {
            // The highlight is turned on only if DA4_Bijen is still unfinished; this case never
            // turns it off.
            case MyStates.InDiag:
                if (!GameController.Story.DialogMan.IsDialogFinished(DialogNames.DA4_Bijen))
                {
                    highlight.enabled = true;
                }
                break;
            case MyStates.Oneliners:
                highlight.enabled = false;
                break;
            default:
                break;
        }

        // The use icon is refreshed only on a real mode change, because the early return above
        // skips this line otherwise.
        SetUseIcon();
    }

    void SetUseIcon()
    {
        DialogManager dialogMan = GameController.Story.DialogMan;

        // This reads whether the DA4_Bijen dialog has finished, not the quest state.
        bool flowersQuestDone = dialogMan.IsDialogFinished(DialogNames.DA4_Bijen);
        int flowersGiven = beeDialogState.GetArrayLength("flowersGiven");
        BackpackItemTarget itemTarget = GetComponent<BackpackItemTarget>();
        // Any existing target is removed first. A new one is built only while DA4_Bijen is
        // finished and fewer than 3 flowers are recorded, so with 3 recorded the icon stays gone.
        Destroy(itemTarget);

        if (flowersQuestDone && flowersGiven < 3)
        {
            InitUseTarget();
        }
    }

    private void InitUseTarget()
    {
        BackpackItemTarget itemTarget = GetComponent<BackpackItemTarget>();
        Destroy(itemTarget);

        itemTarget = gameObject.AddComponent<BackpackItemTarget>();
        itemTarget.itemPickedTarget = gameObject;
        itemTarget.showIconDistance = ShowIconDistance;

        // Names of the flowers already given. Flower ids whose actor name is in this list are
        // filtered out. Example: if the actors for 276 and 277 are recorded, only 278 and 125 stay
        // acceptable.
        IEnumerable<string> flowersGiven = beeDialogState.GetArrayEnumerable("flowersGiven").Select(jval => jval.Str);
        int[] flowerItemIds = FlowerIds.Where(id =>
        {
            Actor flower = GameController.Story.ActorMan.FindActorByObjectId(id);
            return !flowersGiven.Contains(flower.Name);
        })
        .ToArray();

        // The target child is searched for through the whole hierarchy, not only among direct
        // children.
        itemTarget.Init(gameObject.FindChildRecursively(BeeUseTargetName).transform, flowerItemIds);
    }

    void OnItemPicked(ItemPickedParams pickResult)
    {
        if (pickResult.targetObject.name == BeeName)
        {
            // The flower is recorded and saved before the use-icon dialog starts, so the updated
            // flowerType flags are already in place when it runs.
            OnGaveUseIconItemToBee(pickResult);

            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_BijenUseIcon, dialogParams);
        }
    }

    void OnGaveUseIconItemToBee(ItemPickedParams pickResult)
    {
        // Uses its own save request, executed at the end, because no dialog save request is
        // available here.
        StateSaveRequest ssr = new StateSaveRequest();

        GameController.Story.BackPack.Remove(pickResult.pickedItem.Id, ssr);
        string itemName = pickResult.pickedItem.Name;

        // A flower name already in the array is not added again, so the count grows only for new
        // kinds.
        if (!beeDialogState.GetArrayEnumerable("flowersGiven").Select(jval => jval.Str).Contains(itemName))
        {
            beeDialogState.AddArrayValue("flowersGiven", itemName);
        }

        // The count picks the quest condition: the first distinct flower completes flowerType1,
        // the second flowerType2 and the third flowerType3. A repeated name leaves the count
        // unchanged, so the same condition and flag are set again.
        int flowersGiven = beeDialogState.GetArrayLength("flowersGiven");

        if (flowersGiven == 1)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_FlowersForBees, "flowerType1", ssr);
            beeDialogState.SetBool("flowerTypeOne", true);
        }
        if (flowersGiven == 2)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_FlowersForBees, "flowerType2", ssr);
            beeDialogState.SetBool("flowerTypeTwo", true);
        }
        if (flowersGiven == 3)
        {
            GameController.Story.QuestMan.CompleteCondition(QuestId.DA4_FlowersForBees, "flowerType3", ssr);
            beeDialogState.SetBool("flowerTypeThree", true);
        }
        ssr.Add(beeDialogState);
        ssr.Execute();
    }

    void OnDialogEnded(DialogMessageArgs args)
    {
        // End of the introduction dialog. It assigns the quest and swaps the giver nav icon for a
        // target icon, adding the target only if no icon for this quest remains.
        if (args.dialog == DialogNames.DA4_Bijen)
        {
            GetComponent<ActorHighlight>().enabled = false;

            GameController.Story.QuestMan.AssignQuest(QuestId.DA4_FlowersForBees, args.ssr);
            sceneStateDierieAct1.RemoveQuestNavIcon(QuestId.DA4_FlowersForBees, QuestNavInfo.QuestIconType.QuestGiver, BeeNavPoint);
            if (!sceneStateDierieAct1.HasQuestNavIcon(QuestId.DA4_FlowersForBees))
            {
                sceneStateDierieAct1.AddQuestNavIcon(QuestId.DA4_FlowersForBees, QuestNavInfo.QuestIconType.QuestTarget, BeeNavPoint);
            }

            args.ssr.Add(sceneStateDierieAct1);

            SetUseIcon();
        }
        if (args.dialog == DialogNames.DA4_BijenUseIcon)
        {
            // Only the end node hands over the honey pot, with WhenNew as the acquire option. The
            // use icon is refreshed on every end of this dialog, so it disappears once three
            // flowers are recorded.
            if (args.node == EndOfFlowersUseIconNode)
            {
                sceneStateDierieAct1.RemoveQuestNavIcon(QuestId.DA4_FlowersForBees, QuestNavInfo.QuestIconType.QuestTarget, BeeNavPoint);
                args.ssr.Add(sceneStateDierieAct1);

                Actor honeyActor = GameController.Story.ActorMan.FindActorByObjectId(ActorId.HoneyPot);
                honeyActor.AddToBackPack(args.ssr, AddToBackpackAcquireOption.WhenNew);
            }

            SetUseIcon();
        }

        // Reaching node HoneyForIcebearNode of the owl dialog sets a flag in the owl's dialog
        // state; the bee's own state is left untouched.
        if (args.dialog == DialogNames.DA4_Uilen && args.node == HoneyForIcebearNode)
        {
            owlDialogState.SetBool("talkedAboutHoney", true);
            args.ssr.Add(owlDialogState);
        }
        
        // Runs after every dialog end, including unrelated dialogs, so the mode always follows
        // current progress.
        UpdateState();
    }

    public void OnClick()
    {
        if (Vector3.Distance(transform.position, GameController.Instance.Player.transform.position) > InteractionDistance)
        {
            return;
        }

        // In dialog mode, every click opens DA4_Bijen again, even after it has finished once.
        if (myState == MyStates.InDiag)
        {
            GameController.Story.DialogMan.StartDialog(DialogNames.DA4_Bijen, dialogParams);
        }
        if (myState == MyStates.Oneliners)
        {
            UGUIBalloonController.RemoveBalloons(gameObject);
            UIController.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, BeeOneliners.NextSentence, OnelinerAnchorName));
        }
    }

    private void ShowOnelinerBalloon()
    {
        UGUIBalloonController.RemoveBalloons(gameObject);
        UIController.Instance.ShowOnelinerBalloon(new BalloonParams(gameObject, BeeOneliners.NextSentence, OnelinerAnchorName));
    }

    /// <summary>
    /// Each subscription here is paired with a removal in OnDisable.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogEnded);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestAssigned, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestUpdated, OnQuestUpdated);
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestUpdated);
    }

    void OnQuestUpdated(QuestMessageArgs args)
    {
        UpdateState();
    }

    /// <summary>
    /// Pointer clicks are forwarded to OnClick, which applies the distance check.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }
}
