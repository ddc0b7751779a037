/*
 * Runs a sorting game in which typed objects fall from a spawn point toward bowls. The controller
 * instantiates each object with a random type from its type pool, different from the previous type
 * when more than one is left, and a subclass decides how the object is put into play. Each object
 * then reports back on its own: a lower trigger costs a life, a second trigger asks for one
 * successor, and a bowl contact counts as a catch or is rejected by type. When a bowl is full,
 * FillBowl removes its type from the pool and clears matching live objects, and an emptied pool
 * wins the game.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public abstract class BaseFallingObjectTypeData
{
    public BoogerType boogerType;
    public Sprite sprite;
    public bool canBeFirst;
}

public class BaseFallingObjectBehaviour : MonoBehaviour
{
	/// <summary>
	/// Set by the controller right after instantiation; the trigger handlers below call it, so an
	/// object created without it throws on its first trigger.
	/// </summary>
	private BaseFallingObjectGameController _controller;
    /// <summary>
    /// Lets only the first bowl contact count, because the object can still touch a bowl before its
    /// destruction takes effect at the end of the frame.
    /// </summary>
    private bool collideWithBowl = true;
    /// <summary>
    /// Makes each object request at most one successor, however often it passes the new-object
    /// trigger.
    /// </summary>
    private bool _canSpawnNew = true;

    public virtual BaseFallingObjectTypeData BoogerType
    {
        get;
        set;
    }

	public BaseFallingObjectGameController Controller
    {
		set
        {
			_controller = value;
		}
	}

    public void DestroyFallingObject()
    {
        GameObject.Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D other)
	{
		GameObject hitGameObject = other.gameObject;
		// Triggers are matched by GameObject name, so renaming them in the scene stops both life
		// loss and successor spawning.
		if(hitGameObject.name == "BoogerGoneTrigger")
		{
			_controller.LoseLife();
            DestroyFallingObject();
		}
        if (hitGameObject.name == "NewBoogerTrigger" && _canSpawnNew)
        {
            _controller.BringFallingObjectToPlayingField();
            _canSpawnNew = false;
        }
    }

	void OnCollisionEnter2D(Collision2D other)
	{
		GameObject hitGameObject = other.gameObject;
        BaseBowlBehaviour bowlScript = hitGameObject.GetComponent<BaseBowlBehaviour>();
		if(collideWithBowl && bowlScript != null)
		{
			// Disabling the component marks the object as handled, and FillBowl only sweeps
			// enabled objects, so this one is left out of that sweep.
			this.enabled = false;
            collideWithBowl = false;
            // A matching type is added to the bowl; any other type is reported to the bowl
            // together with its sprite.
            if (bowlScript.expectedBooger == this.BoogerType.boogerType)
            {
                bowlScript.AddBooger();
            }
            else
            {
                bowlScript.WrongBooger(this.BoogerType.sprite);
            }

            DestroyFallingObject();
		}
	}
}

public abstract partial class BaseFallingObjectGameController : BaseGameController
{
	public BaseFallingObjectBehaviour boogerPrototype;

	public CommonPanelController commonUI;
    public RawImage[] heartIcons;
	public Transform spawn;
	public List<BaseBowlBehaviour> bowls;
    public GameObject nextBoogerTrigger;
    private bool _gameActive = false;
	/// <summary>
	/// Starts at three to match the three heart icons that LoseLife switches off one by one.
	/// </summary>
	private int _livesLeft = 3;

	private static readonly float DelayFirstFallingObject = 2.5f;

	/// <summary>
	/// The types still in play: subclasses fill it, FillBowl removes a type once its bowl is full,
	/// and an empty list ends the game in a win.
	/// </summary>
	protected List<BaseFallingObjectTypeData> FallingObjectTypes
    {
        get;
        set;
    }

	protected BaseFallingObjectBehaviour NextBooger
    {
        get;
        private set;
    }

	public bool GameActive
    {
        get
        {
            return _gameActive;
        }
        set
        {
            _gameActive = value;
        }
    }

    private void Start()
    {
        // The bowl reports the first catch of the intro, which starts the game.
        if (bowl != null)
        {
            bowl.Controller = this;
        }
        // An object is prepared at the spawn point as soon as the scene starts, before any game is
        // running.
        PrepareNextFallingObject();
    }

    private SnotSorterParams _gameParams;
    private void StartSortingGame()
    {
        _gameParams = GameController.Instance.GetSceneParam() as SnotSorterParams;
        if (_gameParams == null)
        {
            // Without scene parameters the game falls back to Easy with three objects per bowl.
            _gameParams = new SnotSorterParams
            {
                HasWon = false,
                Difficulty = SnotSorterDifficulty.Easy,
                AmountPerBowl = 3
            };
        }
        // The panel gets the same parameter object, so the HasWon flag set later in GameWon is
        // visible there.
        commonUI.EndGameSceneParams = _gameParams;

		for (int i = 0; i < bowls.Count; ++i)
        {
            bowls[i].Controller = this;
            bowls[i].amountBeforeFull = _gameParams.AmountPerBowl;
        }

        AdjustToDifficulty();

        _gameActive = true;
        // The active flag is set before the first object is brought in 2.5 seconds later.
        StartCoroutine(DoBringFallingObjectToPlayingField(DelayFirstFallingObject));
        OnStartGame();
    }

    protected virtual void OnStartGame()
    {
    }

	private void SuspendGame()
    {
        GameActive = false;
    }

	private void ResumeGame()
    {
        GameActive = true;
    }

    /// <summary>
    /// Height of the next-object trigger for a difficulty; by default the trigger stays where it is.
    /// </summary>
    protected virtual float GetHeightForDifficulty(SnotSorterDifficulty difficulty)
    {
        return nextBoogerTrigger.transform.position.y;
    }

	private void AdjustToDifficulty()
    {
        float heightBasedOnDifficulty = GetHeightForDifficulty(_gameParams.Difficulty);

        // Only the height changes; x and z keep the trigger's scene placement.
        nextBoogerTrigger.transform.position = new Vector3(nextBoogerTrigger.transform.position.x, heightBasedOnDifficulty, nextBoogerTrigger.transform.position.z);
    }

    private BaseFallingObjectTypeData _previousFallingObjectTypeData;
    protected void PrepareNextFallingObject()
    {
        if(FallingObjectTypes != null && FallingObjectTypes.Count > 0)
        {
            BaseFallingObjectTypeData newFallingObjectType;

            // With a single type the no-repeat rule below cannot be met, so it is skipped.
            if(FallingObjectTypes.Count == 1)
            {
                newFallingObjectType = FallingObjectTypes[0];
            }
            else
            {
                // Random.Range with ints excludes its upper bound, so any index from 0 to Count -
                // 1 can come out. With types A and B and A drawn last time, draws repeat until B
                // appears.
                newFallingObjectType = FallingObjectTypes[Random.Range(0, FallingObjectTypes.Count)];
                if(_previousFallingObjectTypeData != null)
                {
                    while(newFallingObjectType.boogerType == _previousFallingObjectTypeData.boogerType)
                    {
                        newFallingObjectType = FallingObjectTypes[Random.Range(0, FallingObjectTypes.Count)];
                    }
                }
            }
            _previousFallingObjectTypeData = newFallingObjectType;
            // The new object waits at the spawn point; only a subclass override of
            // BringFallingObjectToPlayingField puts it into play.
            NextBooger = GameObject.Instantiate(boogerPrototype, spawn.position, spawn.rotation);
            NextBooger.BoogerType = newFallingObjectType;
            NextBooger.Controller = this;
            OnPrepareFallingObject(NextBooger);
        }
        else
        {
            // With an empty pool nothing is prepared and NextBooger reads null.
            NextBooger = null;
        }
    }

    protected virtual void OnPrepareFallingObject(BaseFallingObjectBehaviour fallingObject)
    {
    }

    private IEnumerator DoBringFallingObjectToPlayingField(float delay)
    {
        yield return new WaitForSeconds(delay);
        BringFallingObjectToPlayingField();
    }

    /// <summary>
    /// Sends the prepared object falling; games that spawn their objects instead do nothing here.
    /// </summary>
    public virtual void BringFallingObjectToPlayingField()
    {
    }

	public void FillBowl(BaseBowlBehaviour bowl)
	{
		StartOnFirstCatch(bowl);
		if (bowl.IsFull () && FallingObjectTypes != null) 
		{
			for(int i = 0 ; i < FallingObjectTypes.Count; i++)
			{
				if (FallingObjectTypes [i].boogerType == bowl.expectedBooger) 
				{
                    BaseFallingObjectTypeData boogerTypeData = FallingObjectTypes [i];
					FallingObjectTypes.RemoveAt (i);
                    OnRemoveFallingObjectType(boogerTypeData);
				}
			}

			// Every enabled live object of the finished type is destroyed, and at most one
			// replacement is brought in for all of them, and only while types remain.
			BaseFallingObjectBehaviour[] activeBoogers = FindObjectsOfType<BaseFallingObjectBehaviour> ();
            bool addNewBooger = false;
            foreach(BaseFallingObjectBehaviour booger in activeBoogers)
			{
				if(booger.enabled && booger.BoogerType.boogerType == bowl.expectedBooger)
				{
					booger.DestroyFallingObject();
					if (!addNewBooger && FallingObjectTypes.Count > 0)
					{
						BringFallingObjectToPlayingField();
						addNewBooger = true;
					}
				}
			}

			if(FallingObjectTypes.Count == 0)
			{
				GameWon ();
			}
		}

	}

    protected virtual void OnRemoveFallingObjectType(BaseFallingObjectTypeData fallingObjectData)
    {
    }

	public override void LoseLife()
    { 
		// A game with one bowl (the graveyard) counts its lives on the base; the sorting games
		// show theirs in the hearts and end through the common panel.
		if (bowl != null)
		{
			base.LoseLife();
			return;
		}
		// Hearts follow the count: 2 lives shows the second and third icons, 1 shows only the
		// third, and 0 hides all three and sends GameOver by name to the panel's components.
		_livesLeft--;

        heartIcons[0].enabled = (_livesLeft == 3);
        heartIcons[1].enabled = (_livesLeft >= 2);
        heartIcons[2].enabled = (_livesLeft >= 1);

        if (_livesLeft <= 0)
        {
			commonUI.SendMessage("GameOver");
		}
	}

	public void GameWon()
    {
        // _gameParams is only assigned in StartSortingGame, so the game must have been started
        // that way before it can be won.
        _gameParams.HasWon = true;
		commonUI.SendMessage ("GameWon");
	}

    protected virtual void OnDestroy()
    {
        // Every falling object in the scene is destroyed along with the controller.
        BaseFallingObjectBehaviour[] activeBoogers = FindObjectsOfType<BaseFallingObjectBehaviour>();
        foreach (BaseFallingObjectBehaviour booger in activeBoogers)
        {
            booger.DestroyFallingObject();
        }
        _gameActive = false;
    }
}
