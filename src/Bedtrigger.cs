/*
 * Links a bed to its sheep spawner, Zzz sprite, arrow and animator, all of which DreamsController
 * uses, and switches the arrow on or off.
 */
using UnityEngine;

public class Bedtrigger : MonoBehaviour
{
    //Attached to Bed GameObject (TomteBed or Tomte2Bed)

    public SheepSpawnManager sheepSpawner;
    public SpriteRenderer ZzzSprite;
    public GameObject arrow;
    public Animator tomteAnimator;

    void Awake()
    {
        sheepSpawner = GetComponent<SheepSpawnManager>();
    }

    public void ShowArrow(bool show = true)
    {
        arrow.SetActive(show);
    }
} // Bedtrigger
