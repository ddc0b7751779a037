/*
 * Drives a falling-object game: it spawns containers on random lanes at a throttled rate, judges
 * each caught object against the bowl's expected type, and updates the bowl and lives. StartGame
 * either hands off to the sorting setup when no single bowl is set, or links the bowl to this
 * controller and starts the countdown. Subclasses choose what to spawn by overriding
 * ChooseObjectToSpawn and call MaybeSpawnBooger from their own update loop.
 */
using UnityEngine;

public abstract partial class BaseFallingObjectGameController : BaseGameController 
{
    [Header("References")]
    public GameObject objectPrototype;
    public GameObject[] nottedSprites;
    public Transform[] lanes;
    public BaseBowlBehaviour bowl;
    /// <summary>
    /// Starts at negative infinity so the first MaybeSpawnBooger call always spawns.
    /// </summary>
    private float lastSpawnTime = float.NegativeInfinity;
    public Transform ObjectContainer;

    private void StartOnFirstCatch(BaseBowlBehaviour bowlBehaviour)
    {
        // Only the first catch during the intro starts the game; later catches find another state
        // and do nothing.
        if (GameState == GameState.Intro)
        {
            StartGame();
        }
    }

    protected override void StartGame()
    {
        base.StartGame();
        // The sorting games keep their bowls in a list and have no intro or countdown.
        if (bowl == null)
        {
            StartSortingGame();
            OnGameStarted();
            return;
        }
        // Must come before any catch, since the bowl calls back into this controller.
        bowl.Controller = this;

        OnGameStarted();
        IntroContainer.Animator.SetTrigger("Hide");
        GameEnd.StartCountdown();
    }

    protected override void OnLivesDepleted()
    {
        GameEnd.GameOver();
    }

    protected void MaybeSpawnBooger(float interval)
    {
        // With interval 0.5 and a spawn at time 2.0, the next spawn happens on the first frame
        // after 2.5.
        if (Time.time - lastSpawnTime > interval)
        {
            lastSpawnTime = Time.time;
            SpawnBooger();
        }
    }

    protected void SpawnBooger()
    {
        GameObject pickedObject = ChooseObjectToSpawn();
        GameObject boogerContainer = Instantiate(objectPrototype, ObjectContainer);
        // Random.Range with ints excludes its upper bound, so any lane index from 0 to Length-1
        // can come up.
        Vector3 position = lanes[Random.Range(0, lanes.Length)].position;
        // The lane's world position is used as the container's local position inside
        // ObjectContainer.
        boogerContainer.transform.localPosition = position;

        GameObject spawnedObject = Instantiate(pickedObject, boogerContainer.transform);

        var boogerContainerBehaviour = boogerContainer.GetComponent<FallingObjectBehaviour>();
        // The container holds the prefab instance as a child and keeps a reference to it, so both
        // can be reached from either side.
        boogerContainerBehaviour.containedObject = spawnedObject;
        boogerContainerBehaviour.Painter = this;

        var boogerBehaviour = spawnedObject.GetComponent<BoogerBaseBehaviour>();
        boogerBehaviour.Controller = this;
    }

    /// <summary>
    /// The object to put in the next container; games that spawn nothing have none.
    /// </summary>
    protected virtual GameObject ChooseObjectToSpawn()
    {
        return null;
    }

    protected void OnCollission(FallingObjectBehaviour booger)
    {
        // A match is judged by the container's type against the bowl's, not by the contained
        // object.
        if (booger.expectedBooger == bowl.expectedBooger)
        {

            var boogerSprite = booger.GetComponentInChildren<SpriteRenderer>();
            boogerSprite.enabled = false;

            GameObject nottedSprite = nottedSprites[Random.Range(0, nottedSprites.Length)];

            // Two splats land 150 units to each side and 250 below the catch, each turned by a
            // random angle.
            Instantiate(nottedSprite, booger.transform.position + new Vector3(-150, -250), Quaternion.identity).transform.Rotate(new Vector3(0, 0, Random.Range(0f, 360f)));
            Instantiate(nottedSprite, booger.transform.position + new Vector3(150, -250), Quaternion.identity).transform.Rotate(new Vector3(0, 0, Random.Range(0f, 360f)));
            bowl.AddBooger();
        } 
        else
        {
            var boogerSprite = booger.GetComponentInChildren<SpriteRenderer>();
            boogerSprite.enabled = false;

            var bowlSprite = bowl.GetComponentInChildren<SpriteRenderer>();

            Vector3 bowlPos = bowl.transform.position + new Vector3(0f, 0f, 0f);
            Quaternion bowlRot = bowl.transform.rotation;

            var boogerDirtyImage = Instantiate(boogerSprite, bowlPos, Quaternion.identity);
            // Multiplying the whole colour also halves alpha, so the copy is both darker and half
            // transparent.
            boogerDirtyImage.color = boogerDirtyImage.color * 0.5f;

            var bowlDirtyImage = Instantiate(bowlSprite, bowlPos, bowlRot);
            bowlDirtyImage.color = bowlDirtyImage.color * 0.5f;

            // The wrong object's sprite is passed on so the bowl can spit out a matching copy.
            bowl.WrongBooger(booger.GetComponentInChildren<SpriteRenderer>().sprite);
        }

        // Checked after the catch is counted, so the catch that fills the bowl plays the sound, as
        // does any later catch while it stays full.
        if (bowl.IsFull())
        {
            bowl.lit.GetComponent<AudioSource>().Play();
        }
    }
}
