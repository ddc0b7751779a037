/*
 * Places the waiting animal actors on the queue spawn points of the Curon scene and removes
 * sleeping animal instances, based on whether the moonstone is broken and whether the platform is
 * mobile. SetupCuronAnimals starts two coroutines that run side by side. SetQueueAnimals waits
 * until the actors are started, shuffles the waiting actors, gives the first ones a spawn point,
 * clears the rest and calls Init on each. DestroyActorInstances polls once per frame until every
 * listed actor that was found has had its instance destroyed.
 */
using Lornevel;
using Lornevel.Story;

using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class CuronSleepingAnimalsManager : MonoBehaviour
{
    /// <summary>
    /// Spawn names are the prefix plus an index from 0 to 5, for example "AnimalQueue0" + 3 gives
    /// "AnimalQueue03".
    /// </summary>
    private static readonly int NbAnimalQueueSpawns = 6;
    /// <summary>
    /// On mobile only this many waiting animals get a spawn point; the rest are taken out of the
    /// scene.
    /// </summary>
    private static readonly int NbMobileQueueAnimals = 3;
    private static readonly string AnimalQueueSpawnPrefix = "AnimalQueue0";
    //use when the character is sleeping, replaced by the waiting animals when the moostone is shattered
    private static readonly string[] SleepingAnimals = new[]
    {
        "SleepingKangoeroe", "SleepingIcebear",
        "SleepingTiger", "SleepingLama",
    };
    //use when the character is sleeping, removed on mobile only
    private static readonly string[] SleepingAnimalsToRemoveOnMobile = new[]
    {
        "SleepingTiger", "SleepingLama",
    };
    //the waiting animals to be placed in the queue, with their oneliner prefixes
    private static readonly Dictionary<string, string> waitingOnelinerPrefixes = new Dictionary<string, string>()
    {
        { "WaitingKangoeroe", "oneliner_Kangoeroe_" },
        { "WaitingHorse", "oneliner_Paard_" },
        { "WaitingIcebear", "oneliner_Ijsbeer_" },
        { "WaitingZebra", "oneliner_Zebra_" },
        { "WaitingTiger", "oneliner_Tijger_" },
        { "WaitingLama", "oneliner_Lama_" },
    };

    /// <summary>
    /// To call from another script to setup the sleeping and waiting animals.
    /// </summary>
    /// <param name="moonstoneIsBroken">Whether the moonstone has been broken</param>
    public void SetupCuronAnimals(bool moonstoneIsBroken)
    {
        // The queue setup and the removal run as separate coroutines, so neither waits for the
        // other.
        StartCoroutine(SetQueueAnimals(moonstoneIsBroken));

        // A broken moonstone removes all four sleeping animals. Otherwise mobile removes only two
        // of them, and other platforms keep all four.
        if (moonstoneIsBroken)
        {
            StartCoroutine(DestroyActorInstances(SleepingAnimals));
        }
        else if (Application.isMobilePlatform)
        {
            StartCoroutine(DestroyActorInstances(SleepingAnimalsToRemoveOnMobile));
        }
    }

    private IEnumerator SetQueueAnimals(bool moonstoneBroken)
    {
        //wait until the actors are loaded
        while (!ActorManager.Instance.AreActorsStarted)
        {
            yield return null;
        }

        string[] spawns = Enumerable.Range(0, NbAnimalQueueSpawns).Select(i => AnimalQueueSpawnPrefix + i).ToArray();

        // Ids with no actor are skipped. Ordering by Random.value shuffles the list, so which
        // animals get a spawn point can change on each setup.
        Actor[] actors = (
            from id in waitingOnelinerPrefixes.Keys
            let actor = GameController.Story.ActorMan.GetActorByStateId(id)
            where actor != null
            orderby Random.value
            select actor).ToArray();

        int spawnIndex = 0;

        // With all six actors found, desktop places all six. Mobile places the first three of the
        // shuffled list and clears the other three.
        int maxAnimals = Application.isMobilePlatform ? NbMobileQueueAnimals : actors.Length;

        for (int i = 0; i < actors.Count(); i++)
        {
            // spawnIndex moves forward together with i, so the spawns bound keeps placement to the
            // six named points.
            if (i < maxAnimals && spawnIndex < spawns.Count())
            {
                string spawn = spawns[spawnIndex++];
                actors[i].State.CurrentScene = GlobalNames.BoomenieCuronSceneName;
                actors[i].State.SpawnPoint = spawn;
                
                if (moonstoneBroken)
                {
                    // Only placed animals switch to oneliner group 1 after the moonstone breaks.
                    actors[i].State.OnelinerGroup = 1;
                }
            }
            else
            {
                // Actors past the limit get their scene and spawn point cleared, so they are not
                // placed here.
                actors[i].State.CurrentScene = string.Empty;
                actors[i].State.SpawnPoint = string.Empty;
            };
            
            // Init runs for placed and cleared actors alike, with the current scene, so the state
            // written above takes effect.
            actors[i].Init(GameController.Instance.CurrentScene);
        }
    }

    private IEnumerator DestroyActorInstances(IEnumerable<string> actorList)
    {
        // The actor list is built once, so ids with no actor at this point are never waited on.
        List<Actor> actors = (from id in actorList
            let actor = GameController.Story.ActorMan.GetActorByStateId(id)
            where actor != null
            select actor).ToList();
        
        // An actor whose instance doesn't exist yet stays in the list and is retried next frame.
        // The coroutine ends only when the list is empty.
        while (actors.Count > 0)
        {
            for (int i = actors.Count - 1; i >= 0; i--) //foreach can't handle listmodification inside the loop
            {
                if (actors[i].ActorInstance == null)
                    continue;

                Destroy(actors[i].ActorInstance);
                actors.RemoveAt(i);
            }

            yield return null;
        }
    }
}
