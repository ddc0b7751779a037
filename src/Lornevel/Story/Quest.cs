/*
 * Quest wraps a JSON object, reads its fields through properties, and keeps three lists of
 * condition strings parsed from it: base conditions, adjusted conditions that replace the base
 * ones whenever any exist, and completed conditions. The constructor and UpdateData both reparse
 * these lists, so changes made in memory are replaced when new data arrives. CompleteConditions
 * and Assign change the lists or the assigned flag, add the quest to the given StateSaveRequest,
 * and broadcast one of three message names through Messenger. AddToSaveQueue writes the in-memory
 * completed and adjusted lists out as comma-joined strings.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Lornevel;

namespace Lornevel.Story
{
    #region Quest related classes
    public class Quest
    {
        /// <summary>
        /// Message names passed to Messenger.Broadcast, each with a QuestMessageArgs payload.
        /// </summary>
        public static readonly string QuestCompleted = "quest completed";
        public static readonly string QuestAssigned = "quest unlocked";
        public static readonly string QuestUpdated = "quest updated";

        /// <summary>
        /// JSON numbers are cast to int, so any fractional part is truncated.
        /// </summary>
        public int Id { get { return (int)data.GetNumber("id"); } }

        public string Name { get { return data.GetString("name"); } }

        public int NbHints { get { return (int)data.GetNumber("nbhints"); } }

        public int NbHintsUnlocked { get { return (int)data.GetNumber("nbhintsunlocked"); } }

        public int HintCost { get { return (int)data.GetNumber("hintcost"); } }

        public int Act { get { return (int)data.GetNumber("act"); } }

        public int Order { get { return (int)data.GetNumber("order"); } }

        public bool IsActive { get { return Assigned && !Completed; } }

        /// <summary>
        /// Stored as 1 or 0; any other stored number reads as false. The setter writes into the
        /// JSON object, so a later UpdateData keeps the flag only if the new object carries it.
        /// </summary>
        public bool Assigned { get { return (int)data.GetNumber("assigned") == 1; } private set { data["assigned"] = ((JSONValue)(value ? 1 : 0)); } }

        public UnityEngine.AudioClip titleAudio, descrAudio;

        public UnityEngine.AudioClip[] hintAudio = new UnityEngine.AudioClip[0];

        private const char conditionSeparator = ',';

        private readonly List<string> conditions = new List<string>();

        private readonly List<string> completedConditions = new List<string>();

        /// <summary>
        /// When non-empty, this list replaces conditions for every check made through the
        /// Conditions property.
        /// </summary>
        private readonly List<string> adjustedConditions = new List<string>();

        private JSONObject data;

        public int Grademask { get { return (int)data.GetNumber("grademask"); } }

        public Quest(JSONObject data)
        {
            this.data = data;            
            UpdateListsFromJSONData();
        }

        public void UpdateData(JSONObject newdata)
        {
            this.data = newdata;
            UpdateListsFromJSONData();
        }

        /// <summary>
        /// Each list is cleared, then refilled by splitting on commas and trimming each entry; a
        /// missing or empty string leaves it empty. For example "a, b" gives ["a", "b"], and "a,,b"
        /// gives an empty middle entry.
        /// </summary>
        private void UpdateListsFromJSONData()
        {
            adjustedConditions.Clear();
            string tempconditions = data.GetString("adjusted_conditions");
            if (!string.IsNullOrEmpty(tempconditions))
            {
                adjustedConditions.AddRange(tempconditions.Split(conditionSeparator).Select(c => c.Trim()));
            }

            conditions.Clear();
            tempconditions = data.GetString("conditions");
            if (!string.IsNullOrEmpty(tempconditions))
            {
                conditions.AddRange(tempconditions.Split(conditionSeparator).Select(c => c.Trim()));
            }

            completedConditions.Clear();
            tempconditions = data.GetString("conditions_completed");
            if (!string.IsNullOrEmpty(tempconditions))
            {
                completedConditions.AddRange(tempconditions.Split(conditionSeparator).Select(c => c.Trim()));
            }
        }

        private List<string> Conditions
        {
            get
            {
                // For example, with conditions "a,b,c" and adjusted "x", the quest needs only "x".
                return adjustedConditions.Count > 0 ? adjustedConditions : conditions;
            }
        }

        private List<string> CompletedConditions
        {
            get { return completedConditions; }
        }

        public int NbConditions
        {
            get { return adjustedConditions.Count > 0 ? adjustedConditions.Count : conditions.Count; }
        }

        public string GetCondition(int index)
        {
            return Conditions[index];
        }

        public int NbCompletedConditions
        {
            // Only completions that belong to the active list are counted, so entries completed
            // under a different list are ignored.
            get { return CompletedConditions.Count(c => Conditions.Contains(c)); }
        }

        public int NbUncompletedConditions
        {
            get { return Conditions.Count(c => !HasCompletedCondition(c)); }
        }

        public bool Completed
        {
            get
            {
                // All returns true on an empty sequence, so a quest with no conditions counts as
                // completed.
                return Conditions.All(HasCompletedCondition);
            }
        }

        public string GetCompletedCondition(int index)
        {
            return CompletedConditions[index];
        }

        public bool HasCompletedCondition(string condition)
        {
            return CompletedConditions.Contains(condition);
        }

        public bool HasUncompletedCondition(string condition)
        {
            // Except also drops duplicate entries before the lookup.
            return Conditions.Except(CompletedConditions).Contains(condition);
        }

        /// <summary>
        /// Duplicates are checked as each entry is added, so a repeated entry within one batch is
        /// stored once.
        /// </summary>
        private void AddCompletedConditions(IEnumerable<string> newCompletedConditions)
        {
            foreach (string condition in newCompletedConditions)
            {
                if (!HasCompletedCondition(condition))
                {
                    CompletedConditions.Add(condition);
                }
            }
        }

        /// <summary>
        /// Adjusted conditions are lowercased and appended; existing entries are kept, never
        /// cleared here.
        /// </summary>
        private void SetAssigned(IEnumerable<string> newAdjustedConditions)
        {
            Assigned = true;
            if (newAdjustedConditions != null)
            {
                foreach (var condition in newAdjustedConditions)
                {
                    var adjustedCondition = condition.ToLower();
                    if (!adjustedConditions.Contains(adjustedCondition))
                        adjustedConditions.Add(adjustedCondition);
                }
            }            
        }

        public Texture2D Image { get; set; }

        public string GetDebugString()
        {
            // Order is placeholder {10}, although it is printed right after Assigned.
            return string.Format("Quest {0} Act {1}: {2}, Assigned:{3} Order:{10}\nConditions:{4}\nDone:{5}\nCompleted:{6}\nHints: {7}, Unlocked: {8}\nGrademask: {9}",
                        Id, Act, Name, Assigned, Conditions.ItemsToString(),
                        CompletedConditions.ItemsToString(), Completed, NbHints,
                        NbHintsUnlocked, Grademask, Order);
        }

        public void CompleteNextCondition(StateSaveRequest ssr)
        {
            CompleteNextCondition(1, ssr);
        }

        public void CompleteNextCondition(int numberOfConditionsToComplete, StateSaveRequest ssr)
        {
            // Picks the first N unfinished conditions in list order. For example, with a,b,c and a
            // already done, N=2 picks b and c. When N is zero or negative, nothing is picked and
            // no message is sent.
            var newConditions = Conditions
                .Where(c => !HasCompletedCondition(c))
                .Take(numberOfConditionsToComplete)
                .ToArray();

            if (newConditions.Length > 0)
                CompleteConditions(newConditions, ssr);
        }

        public void CompleteCondition(string condition, StateSaveRequest ssr)
        {
            CompleteConditions(new[] { condition }, ssr);
        }

        public void CompleteConditions(string[] newConditions, StateSaveRequest ssr)
        {
            if (newConditions.Length == 0)
                return;

            // The filter checks the original case, then lowercases. For example, "A" passes while
            // "a" is done, but AddCompletedConditions then skips it as a duplicate.
            string[] validNewConditions =
                newConditions
                .Where(c => !HasCompletedCondition(c))
                .Select(c => c.ToLower())
                .ToArray();

            if (validNewConditions.Length == 0)
                return;

            AddCompletedConditions(validNewConditions);

            // The quest is queued before the broadcast, so listeners already find it in the
            // request.
            ssr.Add(this);

            var args = new QuestMessageArgs { quest = this, ssr = ssr };

            // Finishing every condition of an unassigned quest assigns it. Assign then sees
            // Completed and sends QuestCompleted, so one completion message goes out either way.
            if (Completed)
            {
                if (!Assigned)
                    Assign(ssr);
                else
                    Messenger.Broadcast<QuestMessageArgs>(QuestCompleted, args);
            }
            else
            {
                Messenger.Broadcast<QuestMessageArgs>(QuestUpdated, args);
            }
        }

        public void Assign(StateSaveRequest ssr, string[] adjustedconditions = null)
        {
            // Repeated calls do nothing and send no message.
            if (!Assigned)
            {
                SetAssigned(adjustedconditions);

                ssr.Add(this);

                var args = new QuestMessageArgs { quest = this, ssr = ssr };
                // Added adjusted conditions can change Completed. If they are all already done,
                // the completed message is sent instead of the assigned one.
                if (Completed)
                    Messenger.Broadcast<QuestMessageArgs>(QuestCompleted, args);
                else
                    Messenger.Broadcast<QuestMessageArgs>(QuestAssigned, args);
            }
        }

        internal void AddToSaveQueue(JSONArray queue)
        {
            // Empty lists are written as empty strings rather than omitted.
            var element = new JSONObject
                {
                    {"qid", Id},
                    {"completed_conditions", completedConditions.Count > 0 ? completedConditions.ItemsToString(",") : string.Empty},
                    {"adjusted_conditions", adjustedConditions.Count > 0 ? adjustedConditions.ItemsToString(",") : string.Empty}
                };
            queue.Add(element);
        }
    }

    /// <summary>
    /// Carries the quest and the save request it was queued in to message listeners.
    /// </summary>
    public class QuestMessageArgs
    {
        public Quest quest;

        public StateSaveRequest ssr;
    }
    #endregion
}
