/*
 * Reads a quest navigation entry (quest id, icon type and nav point name) from JSON, and IsEqual
 * compares a raw JSON object with those three values without building an instance.
 */
using Lornevel;

public class QuestNavInfo
{
    /// <summary>
    /// Values are stored as numbers, so the order here decides the mapping; e.g. 3 is
    /// MainCharacter.
    /// </summary>
    public enum QuestIconType
    {
        Inactive,
        QuestGiver,
        QuestTarget,
        MainCharacter,
        QuestTurnIn,
        ChecklistAvailable,
        Highlighted,
        Quest,
        Greeting,
        Important,
        ActiveNoDistance,
        Assignable,
        PointOfInterest,
        Completed
    }

    public QuestNavInfo(JSONObject obj)
    {
        // JSON numbers are cast through int to the enums.
        Quest = (QuestId) (int) obj.GetNumber("quest");
        NavType = (QuestIconType) (int) obj.GetNumber("type");
        Navpoint = obj.GetString("nav");
    }

    public QuestId Quest { get; private set; }
    public QuestIconType NavType { get; private set; }
    public string Navpoint { get; private set; }

    public static bool IsEqual(JSONObject obj, QuestId id, QuestIconType type, string navpoint)
    {
        return obj.GetNumber("quest") == (int) id &&
               obj.GetNumber("type") == (int) type &&
               obj.GetString("nav") == navpoint;
    }
}
