/*
 * Keeps a scene's behaviour name, a one-liner bundle flag and a list of quest navigation icon
 * records on top of the StoryState key/value store. Icons are JSON objects with quest, type and
 * nav fields, held in one array under a shared key. Add, remove and the HasQuestNavIcon queries
 * all scan that array, and QuestNavInfos reduces it to one icon per navpoint.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;


public class SceneState : StoryState {

    public SceneState(JSONObject state, JSONObject data) : base(state, data)
    {
    }

    /// <summary>
    /// True only when the stored behaviour string is neither null nor empty.
    /// </summary>
    public bool HasBehaviour { get { return !string.IsNullOrEmpty(CurrentBehaviour); } }
    public bool HasOnelinerBundle { get { return GetBool("hasonelinerbundle"); } }

    public string CurrentBehaviour
    {
        get { return GetString("behaviour"); }
        set { SetString("behaviour", value); }
    }

    static readonly string arrayId = "QuestNavs";

    public IEnumerable<QuestNavInfo> QuestNavInfos
    {
        get
        {
            return GetArrayEnumerable(arrayId)
                .GroupBy(jval => jval.Obj.GetString("nav"))
                .Select(group =>
                        {
                            // Within each navpoint the entry with the smallest numeric type wins;
                            // for example, types 2 and 0 on the same nav yield the type 0 entry.
                            var first = group.OrderBy(jval => jval.Obj.GetNumber("type")).First();
                            return new QuestNavInfo(first.Obj);
                        });
        }
    }

    public void AddQuestNavIcon(QuestId quest, QuestNavInfo.QuestIconType type, string navpoint)
    {
        // Inactive icons are never stored, and an entry that IsEqual already matches is not added
        // a second time.
        if (type == QuestNavInfo.QuestIconType.Inactive) return;
        if (GetArrayEnumerable(arrayId).Any(jVal => QuestNavInfo.IsEqual(jVal.Obj, quest,type,navpoint))) return;
        AddArrayValue(arrayId, new JSONObject {
            {"quest", (int)quest},
            {"type", (int)type},
            {"nav", navpoint },
        });
    }

    public void RemoveQuestNavIcon(QuestId quest, QuestNavInfo.QuestIconType type, string navpoint)
    {
        if (type == QuestNavInfo.QuestIconType.Inactive) return;
        var arrlength = GetArrayLength(arrayId);
        // Only the first entry that IsEqual matches is removed, and then the method returns.
        for (var i = 0; i < arrlength; i++)
        {
            if (QuestNavInfo.IsEqual(GetArrayValue(arrayId, i).Obj,quest,type,navpoint))
            {
                RemoveArrayValue(arrayId, i);
                return;
            }
        }
    }

    public bool HasQuestNavIcon(QuestId quest)
    {
        // Matches any icon for the quest, whatever its type or navpoint.
        return GetArrayEnumerable(arrayId).Any(jval => jval.Obj.GetNumber("quest") == (int)quest);
    }

    public bool HasQuestNavIcon(QuestId quest, QuestNavInfo.QuestIconType type)
    {
        return GetArrayEnumerable(arrayId).Any(jval => jval.Obj.GetNumber("quest") == (int)quest &&
                                                       jval.Obj.GetNumber("type") == (int)type);
    }

    public bool HasQuestNavIcon(QuestId quest, QuestNavInfo.QuestIconType type, string navpoint)
    {
        return GetArrayEnumerable(arrayId).Any(jVal=> QuestNavInfo.IsEqual(jVal.Obj, quest,type,navpoint));
    }
}
