/*
 * After the fuel tank quest is complete, gives the player the Vernie certificate if it is not
 * already in the backpack, waiting until the load screen is gone before adding it and saving.
 */
using System.Collections;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBV_VernieCoffeeRoom_EndParty : MonoBehaviour {
    private IEnumerator Start() {
        if (GameController.Story.QuestMan.IsCompleted(QuestId.VA5_FillFueltank)) {
            if (!GameController.Story.BackPack.ContainsActorByObjectId(ActorId.CertificateVernie)) {
                // The item is added only after the load screen has gone away.
                while (MonoSingleton<UIController>.Instance.IsLoadscreenActive) {
                    yield return null;
                }
                var ssr = new StateSaveRequest();
                GameController.Story.ActorMan.FindActorByObjectId(ActorId.CertificateVernie)
                    .AddToBackPack(ssr, AddToBackpackAcquireOption.WhenNew);
                ssr.Execute();
            }
        }
    }
}
