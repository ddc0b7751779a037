/*
 * Collects the dialog entries currently reachable and opens the dialog panel with them. A
 * depth-first walk from entry 0 keeps entries whose conditions pass, prunes links to failing ones
 * and follows hooks into other dialogs. One shared result list holds the kept copies and doubles
 * as the visited set.
 */
using System.Collections.Generic;
using System.Linq;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

namespace Lornevel.Story
{
    public sealed class LornevelDialogManager : DialogManager
    {
        protected override bool DoStartCurrentDialog(Dictionary<string, Texture2D> additionalDialogPictures)
        {
            DialogPanelParams messageParameters = new DialogPanelParams { AdditionalDialogPictures = additionalDialogPictures };

            List<DialogEntry> allReachedEntries = new List<DialogEntry>();
            ParseNodesRecursively(0, CurrentDialog, null, ref allReachedEntries);
            // An empty result still opens the panel; the error is only logged.
            if (allReachedEntries.Count == 0) {
                Debug.LogErrorFormat("dialog {0} has NO valid nodes after parsing. The node conditions excluded ALL nodes", CurrentDialog.Title);
            }
            messageParameters.Entries.AddRange(allReachedEntries);

            return MonoSingleton<UIController>.Instance.OpenPanel("DialogPanel", messageParameters);
        }

        /// <summary>
        /// Returns false only when the entry's condition fails; an entry already listed counts as
        /// reachable, so its link is kept.
        /// </summary>
        private bool ParseNodesRecursively(int entryId, Dialog dialog, DialogEntry hookedFrom, ref List<DialogEntry> resultList)
        {
            // HACK prevent infinite loops
            if (resultList.Any(e => e.Id == entryId && e.DialogTitle == dialog.Title)) {
                return true;
            }

            DialogEntry currentEntry = dialog.DialogEntries[entryId];
            if (!DialogConditionParser.Validate(dialog.State, currentEntry.ConditionString)) {
                return false;
            }

            // Links are pruned and hooks cleared on this copy rather than on currentEntry.
            DialogEntry copiedEntry = new DialogEntry(currentEntry) { HookedFrom = hookedFrom };
            resultList.Add(copiedEntry);

            foreach (int linkedEntryId in currentEntry.LinkedEntryIds) {
                // If entry 0 links to 1 and 2 and entry 2's condition fails, the copy of 0 loses
                // its link to 2.
                if (!ParseNodesRecursively(linkedEntryId, dialog, hookedFrom, ref resultList)) {
                    copiedEntry.RemoveLinkedEntries(linkedEntryId);
                }
            }

            if (!string.IsNullOrEmpty(copiedEntry.Hook)) {
                if (!HasDialog(copiedEntry.Hook)) {
                    Debug.LogError($"Dialog {dialog.Title} tried to hook to non-existing dialog '{copiedEntry.Hook}'");
                    copiedEntry.Hook = string.Empty;
                } else {
                    // Entries reached in the hooked dialog record this copy as HookedFrom, because
                    // the value passes down through their links.
                    ParseNodesRecursively(0, GetDialog(copiedEntry.Hook), copiedEntry, ref resultList);
                }
            }

            return true;
        }
    }
}
