/*
 * Runs the base post-dialog actions, then loads the origin scene at the player's spawn that comes
 * from Metsa.
 */
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class SBP_Raven_IntroduceEagle : DefaultStoryBehaviour
{
    protected override void AfterDialogActions(DialogMessageArgs args)
    {
        base.AfterDialogActions(args);
        MonoSingleton<GameController>.Instance.LoadScene(GlobalNames.PlanetapieMetsaOrigin, "PlayerFromMetsaSpawn");
    }
}
