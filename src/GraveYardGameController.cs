/*
 * Spawns a random ghost prefab every spawnInterval seconds while the game is in the Playing state.
 */
using UnityEngine;

public class GraveYardGameController : BaseFallingObjectGameController 
{
    public float spawnInterval = 0.5f;

    public GameObject[] ghosts;
    public ParticleSystem flameParticles;

    private void Update()
    {

        // Nothing spawns during the intro or after the game ends.
        if (GameState == GameState.Playing)
        {
            MaybeSpawnBooger(spawnInterval);
        }
    }

    protected override GameObject ChooseObjectToSpawn()
    {
        GameObject ghost = ghosts[Random.Range(0, ghosts.Length)];

        return ghost;
    }
}
