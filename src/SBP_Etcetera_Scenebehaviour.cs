/*
 * For as long as this object exists, turns collection of ActorId.WrongScrewdriver into the
 * collected-screwdriver button action defined by the Ndoto Koloni scene behaviour.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Etcetera_Scenebehaviour : MonoBehaviour
{
    void Awake()
    {
        Messenger.AddListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<ActorMessageArgs>(Messages.ItemCollected, OnItemCollected);
    }

    private void OnItemCollected (ActorMessageArgs args)
    {
        if (args.actor.ActorId == ActorId.WrongScrewdriver)
        {
            Actions.PressedButtonAction (SBP_PlanetapieNdotoKoloni_Scenebehaviour.CollectedScrewdriverAction);
        }
    }
}
