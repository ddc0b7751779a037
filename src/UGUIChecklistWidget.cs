/*
 * Builds a checklist panel from an actor's JSON state, one instantiated row per entry. The newer
 * "actorchecklist" object is read first: its "actor" and "npc" lists are keyed by object id, and
 * its "other" list is keyed by localization key. When that object is missing or empty, the older
 * "checklist" maps keys straight to numbers. A running item count feeds row striping, the
 * scrollbar's visibility and scrollbar offsets, so it must be complete before
 * SetScrollbarActiveIfNeeded runs.
 */
using Lornevel;
using Lornevel.Loca;
using Lornevel.Networking;
using Lornevel.Story;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One checklist row's data; Amount stays 0 when the JSON gives none.
/// </summary>
public struct UGUICheckListEntry
{
    public string Text { get; set; }
    public bool Done { get; set; }
    public Texture Icon { get; set; }
    public AudioClip Sound { get; set; }
    public int Amount { get; set; }
}

public class UGUIChecklistWidget : Widget
{
    public Text titleLabel;
    public Text description;
    public GameObject checkListItem;

    public GameObject grid;
    public GameObject scrollBar;
    public RectTransform maskTransform;
    public RectTransform list;
    public Rect sizeWithoutDescription;
    public GridLayoutGroup gridLayoutGroupItems;

    /// <summary>
    /// Incremented before each AddItem, so rows are numbered from 1.
    /// </summary>
    private int amountOfItems;

    /// <summary>
    /// Runs as a coroutine because actor-based rows wait for actor instances to load.
    /// </summary>
    public override void SetDisplayObject(WidgetDisplay display)
    {
        StartCoroutine(SetDisplayObjectCoroutine(display));
    }

    private IEnumerator SetDisplayObjectCoroutine(WidgetDisplay display)
    {
        ActorDisplay actorDisplay = display as ActorDisplay;

        if (actorDisplay == null)
        {
            yield break;
        }

        titleLabel.text = actorDisplay.Title;

        string descriptionActor = string.Empty;
        if (actorDisplay.Actor.HasDescription)
        {
            descriptionActor = actorDisplay.Description;
        }

        description.text = descriptionActor;
        // With no description, the list stretches over the description area using
        // sizeWithoutDescription's y and height.
        if (string.IsNullOrEmpty(descriptionActor))
        {
            list.offsetMin = new Vector2(list.offsetMin.x, sizeWithoutDescription.y);
            list.offsetMax = new Vector2(list.offsetMax.x, -sizeWithoutDescription.height);
        }
        
        ActorState state = actorDisplay.Info.Actor.State;
        JSONObject checklist = state.GetObject("actorchecklist");

        if (checklist != null && checklist.Any())
        {
            // Loca-based rows are added only after every actor row has finished, which keeps actor
            // rows first.
            yield return StartCoroutine(ParseActorBasedLists(checklist));
            ParseLocaBasedList(checklist);
        } 
        else
        {
            checklist = state.GetObject("checklist");
            if (checklist != null && checklist.Any())
            {
                OldCheckListParsing(checklist);
            }
        }

        SetScrollbarActiveIfNeeded();
    }

    /// <summary>
    /// Adds each entry of the "actor" list, then of the "npc" list. Keys must parse as integer
    /// object ids, or int.Parse throws. A localized "text" value wins; otherwise an npc uses its
    /// NPCName and an actor its Title.
    /// </summary>
    IEnumerator ParseActorBasedLists(JSONObject actorData)
    {
        string[] listTypes = new string[]
        {
            "actor",
            "npc"
        };

        foreach (string listType in listTypes)
        {
            if (actorData.ContainsKey(listType))
            {
                JSONObject list = actorData.GetObject(listType);
                foreach (KeyValuePair<string, JSONValue> kvp in list)
                {
                    amountOfItems++;
                    Actor actor = GameController.Story.ActorMan.FindActorByObjectId(int.Parse(kvp.Key));
                    JSONObject checklistItem = kvp.Value.Obj;
                    string text;
                    if (checklistItem.ContainsKey("text"))
                    {
                        text = TextLocalization.Get(checklistItem.GetString("text"));
                    }
                    else
                    {
                        text = listType == "npc" ? actor.NPCName : actor.Title;
                    }

                    UGUICheckListEntry entry = new UGUICheckListEntry
                    {
                        Text = text,
                        Done = IsChecklistItemComplete(checklistItem),
                        Icon = actor.UIDefaultImage,
                        Amount = GetChecklistItemAmount(checklistItem)
                    };

                    // The row is added at once with the current default image. The icon is set
                    // again once the backstage instance exists, and the next entry waits until
                    // then.
                    ChecklistItem item = AddItem(entry, amountOfItems);
                    actor.CreateBackstageInstance();
                    while (!actor.HasActorInstance)
                    {
                        yield return null;
                    }

                    item.SetIcon(actor.UIDefaultImage);
                }
            }
        }
    }

    /// <summary>
    /// Entries under "other" are labelled by their "text" value when present. Otherwise a username
    /// placeholder key shows the profile username and any other key is localized.
    /// </summary>
    private void ParseLocaBasedList(JSONObject checklist)
    {
        if (checklist.ContainsKey("other"))
        {
            JSONObject others = checklist.GetObject("other");
            foreach (string key in others.Keys)
            {
                amountOfItems++;
                JSONObject checklistItem = others.GetObject(key);
                bool isPlaceholder = GlobalNames.UsernamePlaceholderStrings.Contains(key);
                string text;
                if(checklistItem.ContainsKey("text"))
                {
                    text = TextLocalization.Get(checklistItem.GetString("text"));
                }
                else
                {
                    text = isPlaceholder ? MonoSingleton<ProfileMan>.Instance.Profile.Username : TextLocalization.Get(key);
                }
                
                UGUICheckListEntry entry = new UGUICheckListEntry
                {
                    Text = text,
                    Done = IsChecklistItemComplete(checklistItem),
                    Icon = null,
                    Amount = GetChecklistItemAmount(checklistItem)

                };

                AddItem(entry, amountOfItems);
            }
        }
    }

    private static bool IsChecklistItemComplete(JSONObject checklistItem)
    {
        // Complete only when "complete" exists and is above 0.
        return checklistItem.ContainsKey("complete") && checklistItem.GetNumber("complete") > 0;
    }

    private static int GetChecklistItemAmount(JSONObject checklistItem)
    {
        int amount = 0;
        if (checklistItem.ContainsKey("amount"))
        {
            amount = (int)checklistItem.GetNumber("amount");
        }
        return amount;
    }
    
    private void OldCheckListParsing(JSONObject checklist)
    {
        foreach (string key in checklist.Keys)
        {
            ParseOld(checklist, key);
        }
    }

    /// <summary>
    /// A key that matches a username placeholder becomes a row showing the profile username. The
    /// key's number being above 0 marks the row done.
    /// </summary>
    private void ParseOld(JSONObject checklist, string key)
    {
        amountOfItems++;

        int i = 0;
        for (; i < GlobalNames.UsernamePlaceholderStrings.Length; i++)
        {
            if (GlobalNames.UsernamePlaceholderStrings[i] == key)
            {
                UGUICheckListEntry userEntry = new UGUICheckListEntry
                {
                    Text = MonoSingleton<ProfileMan>.Instance.Profile.Username,
                    Done = checklist.GetNumber(key) > 0,
                    Icon = null
                };

                AddItem(userEntry, amountOfItems);
                break;
            }
        }

        // The loop reaches the array length only when no placeholder matched, so every key gets
        // exactly one row.
        if (i == GlobalNames.UsernamePlaceholderStrings.Length)
        {
            UGUICheckListEntry entry = new UGUICheckListEntry
            {
                Text = TextLocalization.Get(key),
                Done = checklist.GetNumber(key) > 0,
                Icon = null
            };

            AddItem(entry, amountOfItems);
        }
    }

    private ChecklistItem AddItem(UGUICheckListEntry item, int orderInList)
    {
        GameObject go = Instantiate(checkListItem);
        ChecklistItem checkListGO = go.GetComponent<ChecklistItem>();
        // Odd order numbers pass true for the striping flag, so rows 1, 3, 5 get it.
        checkListGO.Initialize(item.Text, item.Done, orderInList % 2 != 0, item.Icon, item.Sound, item.Amount);
        go.transform.SetParent(grid.transform, false);
        return checkListGO;
    }

    private void SetScrollbarActiveIfNeeded()
    {
        // Shown only when rows overflow the mask: 5 rows of 40 = 200 against a mask 150 high shows
        // it.
        scrollBar.SetActive((amountOfItems * gridLayoutGroupItems.cellSize.y) > maskTransform.rect.height);
    }

    /// <summary>
    /// Scrolls by moving the grid's top padding: with 50 units of overflow and value 0.5, top
    /// becomes -CeilToInt(25) = -25. The padding is assigned back through the property so the
    /// layout group marks itself dirty.
    /// </summary>
    public void OnValueScrollbarChanged(Scrollbar scrollbar)
    {
        float yOffset = amountOfItems * gridLayoutGroupItems.cellSize.y - maskTransform.rect.height;

        RectOffset padding = gridLayoutGroupItems.padding;
        padding.top = -Mathf.CeilToInt(yOffset*scrollbar.value);
        gridLayoutGroupItems.padding = new RectOffset(padding.left, padding.right, padding.top, padding.bottom);
    }
}
