/*
 * Keeps this animal active only if its lost-animals quest is already completed or the scene
 * parameter reports a won catching game; otherwise it deactivates itself once story state has
 * loaded.
 */
using System.Collections;
using Lornevel;
using UnityEngine;

public class SBQ_MagdelAnimal : MonoBehaviour, IClonableBehaviour
    {
        private static readonly QuestId AssociatedQuest = QuestId.QA2_FindLostAnimals;

        private IEnumerator Start()
        {
            // Polls once per frame until story state is loaded, so the quest check below reads
            // loaded state.
            while (!GameController.Story.IsStoryStateLoaded)
            {
                yield return null;
            }
            if (GameController.Story.QuestMan.IsCompleted(AssociatedQuest))
                yield break;

            AnimalCatcherParams gameResult = (AnimalCatcherParams)MonoSingleton<GameController>.Instance.GetSceneParam();
            // A missing scene parameter counts the same as a loss.
            if (gameResult == null || !gameResult.HasWon)
            {
                this.SetEnabled(false);
            }
        }
        private void SetEnabled(bool p)
        {
            base.gameObject.SetActive(p);
        }

        public MonoBehaviour CopyTo(GameObject obj)
        {
            // No instance state needs copying, because the only field is static.
            return obj.AddComponent<SBQ_MagdelAnimal>();
        }
    }
