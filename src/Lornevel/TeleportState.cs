/*
 * Plays the teleport effect on the player and moves them to a named spawn, either in the current
 * scene or by loading another scene. OnStateStart hides the HUD, blocks mouse input and runs
 * DoTeleportToScene, which first runs DoAnimateTeleport. That coroutine plays the particles and
 * trigger, stretches and shrinks the player, then hides the enabled renderers. For the same scene,
 * DoTeleportToInSameScene moves the player to the spawn, runs DoRecoverFromTeleportAnim to show
 * them and grow them back, then pops the state; for another scene, control passes to
 * GameController.LoadScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Lornevel
{
    /// <summary>
    /// Target scene name, and the name of the spawn GameObject within that scene.
    /// </summary>
    public class TeleportStateParameters : IPlayerControllerStateParameters
    {
        public string scene;
        public string spawn;
    }

    public class TeleportState : PlayerControllerState
    {
        private const string TeleportingTriggerName = "Teleporting";
        /// <summary>
        /// Timings in seconds: the wait after the trigger, the stretch, the shrink, the hidden
        /// pause before regrowing, and the regrow.
        /// </summary>
        private const float timeTillButtonpress = 0.7f;
        private const float scaleUpTime = 2f;
        private const float scaleDownTime = 0.5f;
        private const float scaleBackDelay = 1.5f;
        private const float scaleBackTime = 2f;

        private TeleportStateParameters _teleportStateParameters;
        /// <summary>
        /// Renderers that DoAnimateTeleport turned off, kept so DoRecoverFromTeleportAnim
        /// re-enables only those and leaves renderers that were already hidden switched off.
        /// </summary>
        private List<Renderer> _disabledRenderers;

        public override short Id { get { return PlayerStateType.Teleport; } }

        protected override void OnStateStart()
        {
            _teleportStateParameters = Parameters as TeleportStateParameters;

            // Without parameters there is no destination, so the state pops immediately.
            if (_teleportStateParameters == null)
            {
                Debug.LogError("Teleport state started without TeleportStateParams");
                Controller.SetPreviousState();
                return;
            }

            MonoSingleton<UIController>.Instance.HideHUD();
            MonoSingleton<UIController>.Instance.BlockAllMouseInput(true);

            Controller.StartCoroutine(DoTeleportToScene());
        }

        public override void OnStateExitPop()
        {
            // Reverses the HUD hiding and the mouse blocking done in OnStateStart.
            MonoSingleton<UIController>.Instance.BlockAllMouseInput(false);
            MonoSingleton<UIController>.Instance.ShowHUD();
        }

        IEnumerator DoTeleportToScene()
        {
            // animate teleport and wait on the results
            yield return Controller.StartCoroutine(DoAnimateTeleport());

            if (_teleportStateParameters.scene == MonoSingleton<GameController>.Instance.CurrentScene)
            {
                yield return Controller.StartCoroutine(DoTeleportToInSameScene());
            }
            else
            {
                // we only need to load a scene if we're different from the current one
                MonoSingleton<GameController>.Instance.LoadScene(_teleportStateParameters.scene, _teleportStateParameters.spawn);

                // Keeps the coroutine alive until the UI no longer reports a GUI showing.
                while (MonoSingleton<UIController>.Instance.GUIIsShowing)
                {
                    yield return null;
                }
            }
        }

        IEnumerator DoTeleportToInSameScene()
        {
            // The spawn is looked up by GameObject name; GameObject.Find does not return inactive
            // objects.
            var spawnPort = GameObject.Find(_teleportStateParameters.spawn);
            if (spawnPort == null)
            {
                // With a missing spawn the player recovers in place before popping.
                Debug.Log("Aborting teleport to non-existing spawn:" + _teleportStateParameters.spawn);
            }
            else
            {
                Controller.transform.position = spawnPort.transform.position;
                Controller.transform.rotation = spawnPort.transform.rotation;
            }
            yield return Controller.StartCoroutine(DoRecoverFromTeleportAnim());

            Controller.SetPreviousState();
        }

        private IEnumerator DoAnimateTeleport()
        {
            // The CharacterController stays disabled for the whole effect and is re-enabled only
            // at the end of DoRecoverFromTeleportAnim.
            Controller.CharacterController.enabled = false;
            Controller.GetComponent<PlayerTurnHead>().enabled = false;

            Controller.SendMessage("OnSoundCue", "teleport", SendMessageOptions.DontRequireReceiver);

            // get the teleport particles from the player animation bundle
            yield return Controller.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(PlayerGenerator.AnimationBundlePath));

            AssetBundle animationsBundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(PlayerGenerator.AnimationBundlePath);
            GameObject prefab = animationsBundle.LoadAsset<GameObject>("teleportparticles");

            GameObject teleportParticles = GameObject.Instantiate(prefab);
            teleportParticles.transform.position = Controller.transform.position;
            // As a child of the player, the particles follow the player.
            teleportParticles.transform.SetParent(Controller.transform);

            Controller.Animator.SetTrigger(TeleportingTriggerName);

            yield return new WaitForSeconds(timeTillButtonpress);

            GameObject player = MonoSingleton<GameController>.Instance.Player;


            // Stretch: a scale of (1,1,1) targets (0.8,1.2,0.8).
            Vector3 targetScale = new Vector3(player.transform.localScale.x * 0.8f, player.transform.localScale.y * 1.2f, player.transform.localScale.z * 0.8f);
            iTween.ScaleTo(player, iTween.Hash(iTweenX.scale, targetScale, iTweenX.time, scaleUpTime, iTweenX.easeType, iTween.EaseType.easeInCubic));

            yield return new WaitForSeconds(scaleUpTime);

            // Shrinks to a fifth of the current scale: after a completed stretch, (0.8,1.2,0.8)
            // becomes (0.16,0.24,0.16).
            targetScale = player.transform.localScale * 0.2f;
            iTween.ScaleTo(player, iTween.Hash(iTweenX.scale, targetScale, iTweenX.time, scaleDownTime, iTweenX.easeType, iTween.EaseType.easeInExpo));

            yield return new WaitForSeconds(scaleDownTime);

            // Stops every particle system under the player, including the teleport particles.
            var particles = Controller.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Stop();
            }

            Renderer[] renderers = Controller.GetComponentsInChildren<Renderer>();
            _disabledRenderers = new List<Renderer>(renderers.Length);
            foreach (var renderer in renderers)
            {
                if (renderer.enabled && renderer.gameObject != teleportParticles)
                {
                    _disabledRenderers.Add(renderer);
                    renderer.enabled = false;
                }
            }

            yield return null;

            // let the scene load, if needs and SetPreviousState
        }

        public IEnumerator DoRecoverFromTeleportAnim()
        {
            foreach (var renderer in _disabledRenderers)
            {
                renderer.enabled = true;
            }

            var particles = Controller.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < particles.Length; i++)
            {
                particles[i].Play();
            }

            // Starts from zero scale so the regrow tween grows the player from nothing.
            Controller.transform.localScale = Vector3.zero;

            yield return new WaitForSeconds(scaleBackDelay);
            GameObject player = MonoSingleton<GameController>.Instance.Player;
            iTween.ScaleTo(player, iTween.Hash(iTweenX.scale, Vector3.one, iTweenX.time, scaleBackTime, iTweenX.easeType, iTween.EaseType.easeInCubic));

            yield return new WaitForSeconds(scaleBackTime);

            yield return null;

            Controller.GetComponent<PlayerTurnHead>().enabled = true;
            // Sets the final scale exactly to one once the tween time has passed.
            Controller.transform.localScale = Vector3.one;
            Controller.CharacterController.enabled = true;
        }
    }
}
