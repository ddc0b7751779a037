/*
 * Spawns a shuffled set of animal prefabs from the pen's position toward the centre crossroad's
 * neighbours, and lays out a square grid of typed slots that returned animals fill. The four
 * Amount counts must be set before StartSpawningOfAnimals, which builds the animal list, starts
 * the staggered spawn coroutine and creates one slot per animal. When an animal comes back,
 * AnimalArivedInPen acts on the game mode: Normal moves its sprite onto a free slot of its type,
 * Arcadia slides it to the pen centre and destroys it, and NumberGame hands it to the game system.
 * Returned sprites and taken slots are recorded so that RemoveAnimalSlots can stop the coroutines
 * and destroy them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimalCatcherAnimalPen : MonoBehaviour
{
    public enum Animal
    {
        Pig,
        Sheep,
        Cow,
        Horse
    }

    public AnimalCatcherGameSystem GameSystem;
    public AnimalCatcherCrossRoad CenterNode;
    /// <summary>
    /// Animal prefabs, instantiated by CreateAnimal. Each needs an AnimalCatcherAnimal component,
    /// because its result is used without a null check.
    /// </summary>
    [SerializeField] private GameObject _sheep, _cow, _pig, _horse;

    /// <summary>
    /// Slot prefabs, one per animal type. Each must carry an AnimalCatcherSlot component.
    /// </summary>
    [SerializeField] private GameObject _slotSheep, _slotCow, _slotPig, _slotHorse;

    /// <summary>
    /// These counts set both how many of each animal spawn and how many slots of that type are laid
    /// out.
    /// </summary>
    [HideInInspector] public int AmountOfSheep, AmountOfCows, AmountOfHorses, AmountOfPigs;

    /// <summary>
    /// Side length of the square slot grid in world units. Each cell is this divided by the number
    /// of cells per side.
    /// </summary>
    private static readonly float widthPenForSlots = 2.5f;
    /// <summary>
    /// Multiplied by distance to give a duration in seconds, so a larger value makes the move
    /// slower.
    /// </summary>
    private static readonly float speedAnimalGoesToSlot = 1f;
    private static readonly float delayBetweenAnimalsSpawning = 0.25f;
    public bool ExitUp = true, ExitLeft = true, ExitRight = true, ExitDown = true;

    /// <summary>
    /// SpawnNumbers shuffles this list in place, so its order changes on each call.
    /// </summary>
    [SerializeField] public List<GameObject> numbers = new List<GameObject>();

    /// <summary>
    /// Spawn points are reused cyclically when there are fewer of them than numbers.
    /// </summary>
    [SerializeField] public List<Transform> spawnForNumbers = new List<Transform>();

    /// <summary>
    /// Free slots for each type. An arriving animal takes the front slot of its type's list.
    /// </summary>
    private List<AnimalCatcherSlot> _sheepSlots = new List<AnimalCatcherSlot>(),
        _cowSlots = new List<AnimalCatcherSlot>(),
        _pigSlots = new List<AnimalCatcherSlot>(),
        _horseSlots = new List<AnimalCatcherSlot>();

    /// <summary>
    /// Sprites that have reached or are moving to a slot, the slots they took, and Arcadia animals
    /// in flight. RemoveAnimalSlots destroys everything left in it.
    /// </summary>
    private List<GameObject> returnedAnimalsAndTakenSlots = new List<GameObject>();

    public void StartSpawningOfAnimals()
    {
        List<GameObject> animals = new List<GameObject>();

        for (int i = 0; i < AmountOfSheep; i++)
        {
            animals.Add(_sheep);
        }

        for (int i = 0; i < AmountOfCows; i++)
        {
            animals.Add(_cow);
        }

        for (int i = 0; i < AmountOfHorses; i++)
        {
            animals.Add(_horse);
        }

        for (int i = 0; i < AmountOfPigs; i++)
        {
            animals.Add(_pig);
        }

        // Fisher–Yates shuffle. The integer Random.Range excludes its upper bound, so rInd lies in
        // [i, Count-1]. The loop stops one short because the last element could only swap with
        // itself.
        for (int i = 0; i < animals.Count - 1; i++)
        {
            int rInd = UnityEngine.Random.Range(i, animals.Count);
            GameObject tmp = animals[i];
            animals[i] = animals[rInd];
            animals[rInd] = tmp;
        }

        // The slots are created at once, while the animals appear one at a time over the
        // coroutine.
        StartCoroutine(SpawnAnimals(animals, delayBetweenAnimalsSpawning));
        PlaceAnimalSlotsInPen();
    }

    private void PlaceAnimalSlotsInPen()
    {
        int totalAnimals = AmountOfHorses + AmountOfCows + AmountOfPigs + AmountOfSheep;

        // The grid is the smallest square that holds every animal. For example, 7 animals give
        // ceil(2.65) = 3, a 3x3 grid with two empty cells. With zero animals no slot is created,
        // so the zero here is never used as a divisor.
        int squareRoot = Mathf.CeilToInt(Mathf.Sqrt(totalAnimals));

        int index = 0;

        // Slots are grouped by type (cows, horses, pigs, sheep) and fill the grid row by row, left
        // to right.
        for (int i = 0; i < AmountOfCows; i++)
        {
            CreateAnimalSlot(_slotCow, index, squareRoot, _cowSlots);
            index++;
        }

        for (int i = 0; i < AmountOfHorses; i++)
        {
            CreateAnimalSlot(_slotHorse, index, squareRoot, _horseSlots);
            index++;
        }

        for (int i = 0; i < AmountOfPigs; i++)
        {
            CreateAnimalSlot(_slotPig, index, squareRoot, _pigSlots);
            index++;
        }

        for (int i = 0; i < AmountOfSheep; i++)
        {
            CreateAnimalSlot(_slotSheep, index, squareRoot, _sheepSlots);
            index++;
        }
    }

    private void CreateAnimalSlot(GameObject slot, int index, int squareRootTotal, List<AnimalCatcherSlot> slotList)
    {
        // Worked example with 3 cells per side: width = 2.5/3 ≈ 0.833. The first cell is offset by
        // (-0.833, +0.833) from the pen. Index 4 gives x = 1 and y = 1, which lands on the pen's
        // own position.
        float width = widthPenForSlots / squareRootTotal;

        Vector3 thePos = transform.position;

        thePos.x -= ((squareRootTotal - 1) * 0.5f) * width;
        thePos.y += ((squareRootTotal - 1) * 0.5f) * width;

        // Column comes from the remainder and row from the quotient. Rows run downward because y
        // is subtracted.
        int x = index % squareRootTotal;
        int y = index / squareRootTotal;

        thePos.x += width * x;
        thePos.y -= width * y;

        GameObject spawned = Instantiate(slot, thePos, Quaternion.identity);

        AnimalCatcherSlot newSlot = spawned.GetComponent<AnimalCatcherSlot>();
        // Slots are parented under the game system rather than under the pen.
        newSlot.transform.parent = GameSystem.transform;
        newSlot.Scale = 1f;
        slotList.Add(newSlot);
    }

    /// <summary>
    /// Spawns one animal of the given type and sends it to a random neighbour of the centre node.
    /// Any value outside the four enum members throws.
    /// </summary>
    public void SpawnAnimal(Animal animal)
    {
        GameObject spawnAnimal = null;
        switch (animal)
        {
            case Animal.Pig:
                spawnAnimal = _pig;
                break;
            case Animal.Sheep:
                spawnAnimal = _sheep;
                break;
            case Animal.Cow:
                spawnAnimal = _cow;
                break;
            case Animal.Horse:
                spawnAnimal = _horse;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(animal), animal, null);
        }

        CreateAnimal(spawnAnimal)
            .GoToPosition(CenterNode.GetRandomNeighbouringCrossRoad().transform.position);
    }

    public void SpawnNumbers()
    {
        // The same in-place shuffle as StartSpawningOfAnimals, applied to the number prefabs.
        for (int i = 0; i < numbers.Count - 1; i++)
        {
            int rInd = UnityEngine.Random.Range(i, numbers.Count);
            GameObject tmp = numbers[i];
            numbers[i] = numbers[rInd];
            numbers[rInd] = tmp;
        }

        for (int i = 0; i < numbers.Count; i++)
        {
            AnimalCatcherAnimal spawnedAnimal = CreateAnimal(numbers[i]);
            // The index wraps over the spawn points. For example, 5 numbers and 3 points use
            // points 0, 1, 2, 0, 1.
            spawnedAnimal.transform.position = spawnForNumbers[(i % spawnForNumbers.Count)].position;

            // The target is the number's own new position, so it is told to go where it already
            // stands.
            spawnedAnimal.GoToPosition(spawnedAnimal.transform.position);
        }
    }

    private IEnumerator SpawnAnimals(List<GameObject> animals, float timeBetweenAnimals)
    {
        // Directions are used without replacement until all have been used, then refilled. With 4
        // directions and 6 animals, the first four leave in distinct directions and the last two
        // draw from a fresh list.
        List<AnimalCatcherCrossRoad> connectionsThatAreLeft = new List<AnimalCatcherCrossRoad>();

        for (int i = 0; i < animals.Count; i++)
        {
            if (connectionsThatAreLeft.Count <= 0)
            {
                for (int j = 0; j < CenterNode.PossibleDirections.Count; j++)
                {
                    connectionsThatAreLeft.Add(CenterNode.PossibleDirections[j]);
                }
            }

            int randConnection = UnityEngine.Random.Range(0, connectionsThatAreLeft.Count);
            CreateAnimal(animals[i]).GoToPosition(connectionsThatAreLeft[randConnection].transform.position);
            connectionsThatAreLeft.RemoveAt(randConnection);
            // The wait also follows the last animal, so the coroutine ends one delay after the
            // final spawn.
            yield return new WaitForSeconds(timeBetweenAnimals);
        }
    }

    private AnimalCatcherAnimal CreateAnimal(GameObject animal)
    {
        GameObject newAnimal = Instantiate(animal, transform.position, Quaternion.identity);

        if (newAnimal != null)
        {
            AnimalCatcherAnimal animalComponent = newAnimal.GetComponent<AnimalCatcherAnimal>();
            // The game system is assigned, the animal is parented under it and it is registered
            // there before it is returned, so callers get an animal that is already tracked.
            animalComponent.GameSystem = GameSystem;
            animalComponent.transform.parent = GameSystem.transform;
            GameSystem.AddAnimal(animalComponent);
            
            if (GameSystem.gameMode == AnimalCatcherGameSystem.GameMode.Arcadia)
            {
                // In Arcadia mode every spawned animal is made invincible.
                animalComponent.MakeInvincible();
            }

            return animalComponent;
        }

        return null;
    }

    public void AnimalArivedInPen(AnimalCatcherAnimal animal)
    {
        // The animal leaves the game system's tracking first, whatever the mode.
        GameSystem.RemoveAnimal(animal);

        switch (GameSystem.gameMode)
        {
            case AnimalCatcherGameSystem.GameMode.Normal:
                MakeThatAnimalMovesToSlot(animal);
                GameSystem.PlayAnimalSound(animal.AnimalType);
                // The value passed rises by 0.05 per score point above 1. A score of 1 gives 1.0
                // and a score of 5 gives 1.2.
                GameSystem.PlayHandingInSound(1 + (animal.Score - 1) * 0.05f);
                // The animal object can be destroyed here because MakeThatAnimalMovesToSlot has
                // already reparented its sprite, so the sprite lives on and is animated onto the
                // slot.
                Destroy(animal.gameObject);
                break;
            case AnimalCatcherGameSystem.GameMode.Arcadia:
                GameSystem.PlayAnimalSound(animal.AnimalType);
                MakeThatAnimalMovesToMiddle(animal.gameObject);
                GameSystem.PlayHandingInSound(1 + (animal.Score - 1) * 0.05f);
                break;
            case AnimalCatcherGameSystem.GameMode.NumberGame:
                GameSystem.NumberReturned(animal);
                Destroy(animal);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void MakeThatAnimalMovesToSlot(AnimalCatcherAnimal animal)
    {
        AnimalCatcherSlot spawnedSlot = null;

        // Each arrival uses up one slot of its type. More arrivals of a type than its Amount count
        // leave that list empty, and indexing [0] then throws.
        switch (animal.AnimalType)
        {
            case Animal.Pig:
                spawnedSlot = _pigSlots[0];
                _pigSlots.RemoveAt(0);
                break;
            case Animal.Sheep:
                spawnedSlot = _sheepSlots[0];
                _sheepSlots.RemoveAt(0);
                break;
            case Animal.Cow:
                spawnedSlot = _cowSlots[0];
                _cowSlots.RemoveAt(0);
                break;
            case Animal.Horse:
                spawnedSlot = _horseSlots[0];
                _horseSlots.RemoveAt(0);
                break;
        }

        SpriteRenderer spriteRenderer = animal.SpriteRenderer;
        spriteRenderer.transform.parent = GameSystem.transform;

        // Lowering the sorting order draws the sprite one step beneath objects at its previous
        // order.
        spriteRenderer.sortingOrder--;

        // The duration equals the distance times the speed factor. For example, 3 units away gives
        // 3 seconds.
        StartCoroutine(PlaceAnimalOnSlot(spawnedSlot, spriteRenderer.gameObject,
            speedAnimalGoesToSlot * (spriteRenderer.transform.position - spawnedSlot.transform.position).magnitude));
    }

    private void MakeThatAnimalMovesToMiddle(GameObject animal)
    {
        StartCoroutine(MoveAnimalToMiddle(animal,
            speedAnimalGoesToSlot * (animal.transform.position - transform.position).magnitude));
    }

    /// <summary>
    /// Lerps the sprite's position and scale from their starting values to the slot's. slot.Scale
    /// is set to 1 in CreateAnimalSlot, so the scale currently stays the same. At the end the exact
    /// target values are set, then the game system is told an animal was returned. A duration of
    /// zero skips the loop and snaps at once.
    /// </summary>
    private IEnumerator PlaceAnimalOnSlot(AnimalCatcherSlot slot, GameObject animal, float time)
    {
        returnedAnimalsAndTakenSlots.Add(animal);
        returnedAnimalsAndTakenSlots.Add(slot.gameObject);
        float timer = 0f;
        Vector3 startLocation = animal.transform.position;
        Vector3 startScale = animal.transform.localScale;
        Vector3 endScale = startScale * slot.Scale;

        while (timer < time)
        {
            float t = timer / time;
            animal.transform.position = Vector3.Lerp(startLocation, slot.transform.position, t);
            animal.transform.localScale = Vector3.Lerp(startScale, endScale, t);

            // The wait comes before adding deltaTime, so the first frame is drawn at t = 0.
            yield return null;
            timer += Time.deltaTime;
        }

        animal.transform.position = slot.transform.position;
        animal.transform.localScale = endScale;

        GameSystem.RemoveArrowPenIfNeeded();

        GameSystem.AnimalReturned();
    }

    private IEnumerator MoveAnimalToMiddle(GameObject animal, float time)
    {
        returnedAnimalsAndTakenSlots.Add(animal);
        float timer = 0f;
        Vector3 startLocation = animal.transform.position;

        while (timer < time)
        {
            float t = timer / time;
            // The animal may be destroyed elsewhere mid-move. The coroutine then stops, and its
            // entry stays in the list until RemoveAnimalSlots skips it as destroyed.
            if (animal == null)
            {
                yield break;
            }

            animal.transform.position = Vector3.Lerp(startLocation, transform.position, t);

            yield return null;
            timer += Time.deltaTime;
        }

        animal.transform.position = transform.position;
        // The entry is removed before Destroy so the list does not keep a finished animal.
        returnedAnimalsAndTakenSlots.Remove(animal);
        GameSystem.RemoveArrowPenIfNeeded();
        Destroy(animal);
    }

    public void RemoveAnimalSlots()
    {
        // Stops spawning and movement coroutines first so that none of them add to the lists or
        // touch objects destroyed below.
        StopAllCoroutines();

        for (int i = 0; i < _cowSlots.Count; i++)
        {
            // Unity's implicit bool conversion is false for destroyed objects, so slots destroyed
            // elsewhere are skipped.
            if (_cowSlots[i])
            {
                Destroy(_cowSlots[i].gameObject);
            }
        }
        _cowSlots.Clear();

        for (int i = 0; i < _horseSlots.Count; i++)
        {
            if (_horseSlots[i])
            {
                Destroy(_horseSlots[i].gameObject);
            }
        }
        _horseSlots.Clear();

        for (int i = 0; i < _pigSlots.Count; i++)
        {
            if (_pigSlots[i])
            {
                Destroy(_pigSlots[i].gameObject);
            }
        }
        _pigSlots.Clear();

        for (int i = 0; i < _sheepSlots.Count; i++)
        {
            if (_sheepSlots[i])
            {
                Destroy(_sheepSlots[i].gameObject);
            }
        }
        _sheepSlots.Clear();

        for (int i = 0; i < returnedAnimalsAndTakenSlots.Count; i++)
        {
            if (!returnedAnimalsAndTakenSlots[i]) continue;
            Destroy(returnedAnimalsAndTakenSlots[i].gameObject);
        }
        returnedAnimalsAndTakenSlots.Clear();
    }
}
