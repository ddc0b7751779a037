/*
 * Runs the lever that ends act 1. After act 1 it only plays the pulled animation and shows
 * particles. In act 1 it is highlighted once the vortex timelock has passed, the gatekeeper quests
 * are done and the timelock-done dialog has finished. Until then, a DialogEnded listener updates
 * the highlight. Clicking a pullable lever plays the animation, then after 1.5 seconds marks act 1
 * finished and saves. The save callback starts the act 1 cutscene, which leads back to the cosmic
 * mountain.
 */
using UnityEngine;
using System.Collections;
using Lornevel.Story;
using Lornevel;

public class SBA_VortexGeneratorLever : StoryBehaviour {

    private const string animationName = "SomniaLeverActivate";

    private Animation _animation;

    private bool _pulledLever = false;

    private GameObject _particles;

    /// <summary>
    /// All three must hold; any one missing leaves the lever unpullable.
    /// </summary>
    private bool CanBePulled{
        get {
            return MonoSingleton<TimelockManager>.Instance.IsTimelockPassed(TimeLockId.AA1_VortexGenerator)
                && SBA_Antwan_Gatekeeper_A1_Loader.AreGatekeeperQuestsPassed() 
                && GameController.Story.DialogMan.IsDialogFinished(DialogNames.AA1_VeiliGeitTimelock_done);
        }
    }

    protected override void DoInit()
    {
        _animation = GetComponentInChildren<Animation>();
        _particles = GetComponentInChildren<ParticleSystem>().gameObject;

        // After act 1, the pulled pose and the particles are restored directly, without highlight
        // or listener.
        if (GameController.Story.CurrentAct > 1)
        {
            _animation.Play(animationName);
            _particles.SetActive(true);
        }
        else
        {
            bool pullable = CanBePulled;
            Actor.Highlighted = pullable;
            _particles.SetActive(false);

            if (!pullable)
            {
                // The listener is only needed while the lever is not yet pullable; when it is
                // pullable, the highlight is already correct.
                Messenger.AddListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
            }
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener<DialogMessageArgs>(Messages.DialogEnded, OnDialogFinished);
    }

    protected override void OnClickInRange()
    {
        // _pulledLever prevents a second click from starting another DoEndAct while the first is
        // waiting.
        if (!_pulledLever && GameController.Story.CurrentAct < 2 && CanBePulled) {
            _pulledLever = true;
            _animation.Play(animationName);
            Actor.Highlighted = false;
            StartCoroutine(DoEndAct());
        }
    }

    private IEnumerator DoEndAct()
    {
        // The delay gives the lever animation time to play before the act is ended.
        yield return new WaitForSeconds(1.5f);
        StateSaveRequest ssr = new StateSaveRequest();
        GameController.Story.SetActFinished(1, ssr);
        Actions.PressedButtonAction("aquarie1");
        // The cutscene starts only in the save callback, after the finished act has been stored.
        ssr.Execute(OnActFinished);
    }

    private void OnActFinished(StateSaveRequest r)
    {
        CutscenePanelParams csp = new CutscenePanelParams
        {
            AssetBundleName = GlobalNames.AA1CutsceneAct1,
            NextScene = GlobalNames.AquarieCosmicMountain,
			SpawnPoint = "gamestarter",
        };
        UIController.StartCutscene(csp, null);
    }

    private void OnDialogFinished(DialogMessageArgs args)
    {
        if (args.dialog == DialogNames.AA1_VeiliGeitTimelock_done)
        {
            // The highlight is recomputed rather than set to true, because the other two
            // conditions may still be unmet.
            Actor.Highlighted = CanBePulled;
        }
    }
}
