/*
 * Spawns sheep at a spawn point on a random timer and plays a random working or broken animation
 * clip with matching audio, depending on isBroken. Start registers every clip on a newly added
 * Animation component, picks a first clip and starts the spawn loop. SetBroken waits until Start
 * has run, then swaps the moonrock material, toggles the effects object and picks a new clip.
 * FixedUpdate also picks a new clip when the bounds renderer leaves view, so the change happens
 * off-screen.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DreamMachineBehaviour : MonoBehaviour
{
    public DreamMachineSheep sheepPrototype;
    public Transform sheepSpawn;
    public Renderer moonrock;
    public Renderer boundsObject;
    public AnimationClip[] workingAnims;
    public AnimationClip[] brokenAnims;
    public Material workingMoonrockMaterial;
    public Material brokenMoonrockMaterial;
    public bool isBroken;
    public GameObject brokenAudio;
    public GameObject workingAudio;
    /// <summary>
    /// MaxSheep caps the pool. The spawn rates are sheep per second, so the wait between spawns is
    /// 1/rate: between about 3.3 seconds (0.3) and 5 seconds (0.2).
    /// </summary>
    private static readonly int MaxSheep = 10;
    private static readonly float SpawnRateMin = 0.2f;
    private static readonly float SpawnRateMax = 0.3f;
    private static readonly string MoonstoneEffects = "MoonstoneEffects";

    private GameObject moonstoneEffects;

    private List<DreamMachineSheep> sheep = new List<DreamMachineSheep>();
    private Animation anim;
    private bool wasVisible;
    private bool started;

    private void Start()
    {
        sheep.Capacity = MaxSheep;
        anim = gameObject.AddComponent<Animation>();
        foreach (AnimationClip animation in workingAnims.Concat(brokenAnims))
        {
            // Each clip is stored under its own name, because SwitchAnim passes that name to Play.
            anim.AddClip(animation, animation.name);
        }

        SwitchAnim();
        StartCoroutine(SheepSpawnLoop());
        started = true;
    }

    private void FixedUpdate()
    {
        if (boundsObject == null) return;
        // A switch happens only on the change from visible to invisible, so it fires once each
        // time the object leaves view.
        if (!boundsObject.isVisible && wasVisible)
        {
            SwitchAnim();
        }

        wasVisible = boundsObject.isVisible;
    }

    private void SwitchAnim()
    {
        // The integer Random.Range excludes its upper bound, so any index of the chosen array can
        // come up.
        anim.Play(isBroken ? brokenAnims[Random.Range(0, brokenAnims.Length)].name : workingAnims[Random.Range(0, workingAnims.Length)].name);
        workingAudio.SetActive(!isBroken);
        brokenAudio.SetActive(isBroken);
    }

    public void SwitchStateToBroken()
    {
        // This can be called before Start, because SetBroken yields until started is true and the
        // Animation component exists.
        StartCoroutine("SetBroken", true);
    }

    public void SwitchStateToNormal()
    {
        StartCoroutine("SetBroken", false);
    }

    public IEnumerator SetBroken(bool broken)
    {
        while (!started) yield return null;

        // The effects object is found by name on first use and then cached.
        if (moonstoneEffects == null) moonstoneEffects = GameObject.Find(MoonstoneEffects);
        moonstoneEffects.SetActive(!broken);
        moonrock.sharedMaterial = broken ? brokenMoonrockMaterial : workingMoonrockMaterial;
        isBroken = broken;
        SwitchAnim();
    }

    public IEnumerator SheepSpawnLoop()
    {
        // On mobile platforms the loop ends at once, so no sheep ever spawn.
        if (Application.isMobilePlatform) yield break;
        while (true)
        {
            yield return new WaitForSeconds(1f/Random.Range(SpawnRateMin, SpawnRateMax));
            while (isBroken || !gameObject.activeInHierarchy) yield return null;

            // An inactive sheep is reused first. A new one is instantiated only when none is free
            // and fewer than MaxSheep exist.
            DreamMachineSheep pooledSheep = sheep.FirstOrDefault(o => !o.gameObject.activeSelf);
            if (pooledSheep == null && sheep.Count < MaxSheep)
            {
                DreamMachineSheep newSheep = Instantiate(sheepPrototype);
                sheep.Add(newSheep);
                pooledSheep = newSheep;
            }
            // When all ten sheep are active, the loop checks once a second until one has been
            // deactivated.
            while (pooledSheep == null)
            {
                yield return new WaitForSeconds(1);
                pooledSheep = sheep.FirstOrDefault(o => !o.gameObject.activeSelf);
            }

            pooledSheep.transform.position = sheepSpawn.position;
            pooledSheep.gameObject.SetActive(true);
        }
    }
}
