/*
 * Keeps Speurneus at the dream machine spawn in Ndoto Koloni with no behaviour. It hands off to
 * the greenhouse loader when the letter with fingerprints is in the backpack or the
 * fingerprint-icon dialog has been finished.
 */
using System;

    public class SBP_Speurneus_StartAct2_Loader : StoryBehaviourLoader
    {
        protected override string NextStoryStateLoader
        {
            get { return "SBP_Speurneus_InTheGreenHouse_Loader"; }
        }

        public override bool IsReadyForNextBehaviour
        {
            // Either condition alone is enough.
            get { return GameController.Story.BackPack.ContainsActorByObjectId(Lornevel.Story.ActorId.LetterWithFingerprints) || GameController.Story.DialogMan.IsDialogFinished(DialogNames.PA2_LyciaUseIconFingerprints); }
        }

        public override void SetActiveStoryState()
        {
            Actor.State.CurrentScene = GlobalNames.PlanetapieNdotoKoloni;
            Actor.State.SpawnPoint = "SpeurneusDreamMachineSpawn";
            Actor.State.CurrentBehaviour = String.Empty;
        }
    }
