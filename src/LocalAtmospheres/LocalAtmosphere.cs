/*
 * Defines a circular zone whose LocalSetting components on the same GameObject are blended in as
 * the player approaches. Start registers the zone with LocalAtmosphereManager and sets up a
 * trigger capsule. The manager decides which zones contain the player and calls Activate or
 * ResetLocalAtmosphere on them. While a zone is active, it feeds each setting a weight every
 * LateUpdate. Distances are measured on the horizontal plane, and the player counts as inside
 * within the outer radius plus the character controller radius.
 */
using System.Collections;
using System.Collections.Generic;
using Lornevel;
using UnityEngine;
using UnityEngine.Serialization;

namespace LocalAtmospheres
{
    public class LocalAtmosphere : MonoBehaviour
    {
        /// <summary>
        /// Set by Activate and cleared by ResetLocalAtmosphere; ApplySettings does nothing while it
        /// is false.
        /// </summary>
        private bool isInside;
        public float innerRadius = 1;
        public float outerRadius = 2;

        /// <summary>
        /// Collected once at Start, so settings added to the GameObject later are not blended.
        /// </summary>
        private LocalSetting[] localSettings;
        
        private static readonly Color innerColor = new Color(1, 0, 0, 0.2f);
        private static readonly Color outerColor = new Color(1, 1, 0, 0.2f);
        
        private void Start()
        {
            localSettings = GetComponents<LocalSetting>();
            
            MonoSingleton<LocalAtmosphereManager>.Instance.Touch();

            // The zone sits on the ignore-raycast layer, and an existing CapsuleCollider is reused
            // before a new one is added.
            gameObject.layer = LayerMask.NameToLayer(GlobalNames.IgnoreRaycastLayerName);
            var capsuleCollider = gameObject.GetComponent(typeof(CapsuleCollider)) as CapsuleCollider;
            if (capsuleCollider == null)
            {
                capsuleCollider = gameObject.AddComponent(typeof(CapsuleCollider)) as CapsuleCollider;
            }

            // The trigger only tells the manager to recheck; membership itself comes from the
            // manager's distance test. The capsule's height is three times the outer radius.
            capsuleCollider.radius = outerRadius;
            capsuleCollider.height = outerRadius * 3;
            capsuleCollider.isTrigger = true;

            MonoSingleton<LocalAtmosphereManager>.Instance.AddLocalAtmosphere(this);
        }

        private void OnDrawGizmosSelected()
        {
            Gizmos.color = outerColor;
            Gizmos.DrawSphere(transform.position, outerRadius);
            Gizmos.color = innerColor;
            Gizmos.DrawSphere(transform.position, innerRadius);
        }

        private void LateUpdate()
        {
            ApplySettings();
        }

        public void ApplySettings()
        {
            if (!isInside)
            {
                return;
            }
            Vector3 playerPosition = MonoSingleton<GameController>.Instance.Player.transform.position;
            float characterControllerRadius = MonoSingleton<GameController>.Instance.PlayerController.CharacterController.radius;
            Vector3 atmospherePosition = transform.position;

            // Distance on the x-z plane, so height differences between the player and the zone are
            // ignored.
            float dist = Mathf.Sqrt(Mathf.Pow((playerPosition.x - atmospherePosition.x), 2) + Mathf.Pow((playerPosition.z - atmospherePosition.z), 2));

            // Gives the fraction of the way from the inner radius to the reach edge. With inner 1,
            // outer 2, controller radius 0.5 and distance 1.75, it is 0.75 / 1.5 = 0.5. It clamps
            // to 0 inside the inner radius and to 1 past the edge.
            float value = Mathf.Clamp01((dist - innerRadius) / (outerRadius + characterControllerRadius - innerRadius));

            foreach (var s in localSettings)
            {
                // Each setting receives the reversed value: weight 1 at the centre and 0 at the
                // edge.
                s.Add(1 - value);
            }
        }

        private void OnTriggerEnter(Collider other)
        {
            // Only the player's collider triggers a recheck of which zones are active.
            if (other.gameObject == MonoSingleton<GameController>.Instance.Player)
            {
                MonoSingleton<LocalAtmosphereManager>.Instance.CheckAtmopspheres();
            }
        }

        private void OnDisable()
        {
            // Both singletons are checked because either may already be gone when the zone is
            // disabled during teardown.
            if (MonoSingleton<LocalAtmosphereManager>.Instance != null && MonoSingleton<GameController>.Instance != null)
            {
                MonoSingleton<LocalAtmosphereManager>.Instance.CheckAtmopspheres();
            }
        }

        private void OnDestroy()
        {
            if (MonoSingleton<LocalAtmosphereManager>.Instance != null)
            {
                MonoSingleton<LocalAtmosphereManager>.Instance.RemoveLocalAtmosphere(this);
            }
        }

        public void Activate()
        {
            isInside = true;
            foreach (var s in localSettings)
            {
                s.Activate();
            }
        }

        public void ResetLocalAtmosphere()
        {
            isInside = false;
            foreach (var s in localSettings)
            {
                s.ResetLocalSetting();
            }
        }

        public void RemoveOverTime(float time)
        {
            StartCoroutine(DoRemoveOverTime(time));
        }

        /// <summary>
        /// Shrinks both radii linearly to zero over the given seconds, which fades the zone's
        /// weight out. It then destroys this component, but not its GameObject. A time of zero or
        /// less skips the loop.
        /// </summary>
        private IEnumerator DoRemoveOverTime(float time)
        {
            float startInnerRadius = innerRadius;
            float startOuterRadius = outerRadius;

            float passedTime = 0;
            while (passedTime < time)
            {
                passedTime += Time.deltaTime;
                // On the last step t can pass 1, which Mathf.Lerp clamps so the radii end at
                // exactly 0.
                float t = passedTime / time;
                innerRadius = Mathf.Lerp(startInnerRadius, 0, t);
                outerRadius = Mathf.Lerp(startOuterRadius, 0, t);
                yield return null;
            }
            
            Destroy(this);
        }
    }  
}
