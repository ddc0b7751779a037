/*
 * On each beat broadcast, gives every glow mesh's material a _TintColor picked at random from
 * glowColors, so meshes may share or repeat colors from beat to beat.
 */
using UnityEngine;
using Lornevel;

public class RaindanceLightsManager : MonoBehaviour {

    public MeshRenderer[] glowMeshes;
    public Color[] glowColors;

    private void Awake()
    {
        Messenger.AddListener(RaindanceMessages.BeatHit, ChangeLights);
    }

    private void ChangeLights()
    {
        foreach (MeshRenderer m in glowMeshes)
        {
            m.material.SetColor("_TintColor", glowColors[UnityEngine.Random.Range(0, glowColors.Length)]);
        }
    }

    private void OnDestroy()
    {
        Messenger.RemoveListener(RaindanceMessages.BeatHit, ChangeLights);
    }
}
