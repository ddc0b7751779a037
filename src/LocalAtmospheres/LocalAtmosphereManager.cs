/*
 * Tracks every LocalAtmosphere and decides which ones contain the player. A dirty flag marks when
 * membership must be recomputed. Adding or removing a zone, a scene load, a trigger entry, a
 * disabled zone, a missing player and the player leaving an active zone all set it. Each Update
 * tests only the active zones. A full recheck resets every zone's settings to their starting
 * values, activates the zones within reach and applies them right away.
 */
using System.Collections.Generic;
using Lornevel;
using UnityEngine;

namespace LocalAtmospheres
{
    public class LocalAtmosphereManager : MonoSingleton<LocalAtmosphereManager>
    {
        /// <summary>
        /// Cleared only at the end of a full recheck, so a recheck that returns early runs again
        /// next frame.
        /// </summary>
        private bool localAtmospheresShouldBeChecked;
        readonly List<LocalAtmosphere> atmospheres = new List<LocalAtmosphere>();
        /// <summary>
        /// Zones found within reach at the last recheck; Update watches only these for the player
        /// leaving.
        /// </summary>
        readonly List<LocalAtmosphere> activeAtmospheres = new List<LocalAtmosphere>();

        public override void Init()
        {
            base.Init();
            Messenger.AddListener<string>(Messages.SceneLoaded, OnSceneLoaded);
        }

        private void OnSceneLoaded(string scene)
        {
            CollectActiveLocalAtmospheres();
        }

        private void CollectActiveLocalAtmospheres()
        {
            activeAtmospheres.Clear();
            atmospheres.Clear();
            
            // AddLocalAtmosphere skips zones already listed, so a zone found here and later
            // registered from its Start appears once.
            atmospheres.AddRange(FindObjectsOfType<LocalAtmosphere>());
            localAtmospheresShouldBeChecked = true;
        }

        public void AddLocalAtmosphere(LocalAtmosphere localAtmosphere)
        {
            if (!atmospheres.Contains(localAtmosphere))
            {
                atmospheres.Add(localAtmosphere);
            }

            localAtmospheresShouldBeChecked = true;
        }

        public void RemoveLocalAtmosphere(LocalAtmosphere localAtmosphere)
        {
            if (atmospheres.Contains(localAtmosphere))
            {
                atmospheres.Remove(localAtmosphere);
            }

            localAtmospheresShouldBeChecked = true;
        }

        void Start()
        {
            CollectActiveLocalAtmospheres();
        }

        void Update()
        {
            // Without a player nothing is measured, and the flag ensures a full recheck once a
            // player appears.
            if (!MonoSingleton<GameController>.Instance.HasPlayer)
            {
                localAtmospheresShouldBeChecked = true;
                return;
            }
            
            if (!localAtmospheresShouldBeChecked)
            {
                Vector3 playerPosition = MonoSingleton<GameController>.Instance.Player.transform.position;
                float characterControllerRadius = MonoSingleton<GameController>.Instance.PlayerController.CharacterController.radius;

                // Entering a zone is picked up by its trigger. This loop only watches for leaving,
                // and stops at the first zone the player has left.
                for (int i = 0; i < activeAtmospheres.Count; i++)
                {
                    LocalAtmosphere atmosphere = activeAtmospheres[i];
                    if (!atmosphere.gameObject.activeSelf)
                    {
                        continue;
                    }
                    Vector3 atmospherePosition = atmosphere.transform.position;
                    
                    float dist = Mathf.Sqrt(Mathf.Pow((playerPosition.x - atmospherePosition.x), 2) + Mathf.Pow((playerPosition.z - atmospherePosition.z), 2));
                    
                    // This is the exact complement of the activation test below, so a zone counts
                    // as left precisely when a recheck would not activate it.
                    if (dist + Mathf.Epsilon > atmosphere.outerRadius + characterControllerRadius)
                    {
                        localAtmospheresShouldBeChecked = true;
                        break;
                    }
                }
            }
            
            if (localAtmospheresShouldBeChecked)
            {
                PlayerTouchedALocalAtmosphere();
            }
        }

        public void CheckAtmopspheres()
        {
            localAtmospheresShouldBeChecked = true;
        }

        void PlayerTouchedALocalAtmosphere()
        {
            // Returns with the flag still set, so the recheck is retried next frame.
            if (MonoSingleton<GameController>.Instance.Player == null)
            {
                return;
            }
            activeAtmospheres.Clear();

            // All resets run before any activation. ResetLocalSetting zeroes the participant count
            // shared by a setting type, so a reset after an Activate would wipe that zone's count
            // and its Apply would never be reached.
            foreach (var atmosphere in atmospheres)
            {
                atmosphere.ResetLocalAtmosphere();
            }
            
            Vector3 playerPosition = MonoSingleton<GameController>.Instance.Player.transform.position;
            float characterControllerRadius = MonoSingleton<GameController>.Instance.PlayerController.CharacterController.radius;
            
            for (int i = 0; i < atmospheres.Count; i++)
            {
                LocalAtmosphere atmosphere = atmospheres[i];
                if (!atmosphere.gameObject.activeSelf)
                {
                    continue;
                }
                Vector3 atmospherePosition = atmosphere.transform.position;
                
                float dist = Mathf.Sqrt(Mathf.Pow((playerPosition.x - atmospherePosition.x), 2) + Mathf.Pow((playerPosition.z - atmospherePosition.z), 2));

                // Reach is the outer radius plus the character controller radius, measured on the
                // x-z plane.
                if (dist + Mathf.Epsilon <= atmosphere.outerRadius + characterControllerRadius)
                {
                    atmosphere.Activate();
                    activeAtmospheres.Add(atmosphere);
                }
            }

            // Applies the new set at once, so blended values are written right after the reset
            // instead of waiting for LateUpdate.
            for (int i = 0; i < activeAtmospheres.Count; i++)
            {
                LocalAtmosphere atmosphere = activeAtmospheres[i];
                if (!atmosphere.gameObject.activeSelf)
                {
                    continue;
                }
                
                atmosphere.ApplySettings();
            }

            localAtmospheresShouldBeChecked = false;
        }
    }
}
