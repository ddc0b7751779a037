/*
 * Spawns moving pieces of one type at a fixed lane and z on a timer once the game starts. Before
 * the timer runs, a warm-up pass places the pieces that would already have travelled during the
 * playfield's warm-up time, and both the start delay and the interval are shortened by the game
 * speed.
 */
using System.Collections;
using UnityEngine;
using Lornevel;

public class RiskyRescueSpawner : MonoBehaviour
{
	public RRBoardPieceName pieceType;
	public RRMovingPieceView visual;
	public float spawnDelay;
	public int lane;
	public float zPos;
	[SerializeField]
	private float _secondsBetweenSpawns = 1.0f;
	public float SecondsBetweenSpawns
    {
		get
        {
            // Higher game speed shortens the interval: 1 second at speed 2 gives 0.5.
            return _secondsBetweenSpawns / RiskyRescueController.Instance.PlayField.GameSpeed;
        }
    }

	public bool objectsGoingForward = true;

	private bool _isSpawning;
	
	private float _secondsLeft;

	void Awake()
	{
		Messenger.AddListener(RiskyRescueMessages.GameStarted, StartSpawning);
	}

	private void StartSpawning()
	{
		// The field itself is divided, so the delay is scaled again on every game start.
		spawnDelay /= RiskyRescueController.Instance.PlayField.GameSpeed;
		WarmUp();
		StartCoroutine(DoStartSpawning());
	}

	private void WarmUp()
	{
		float totalWarmUp = RiskyRescueController.Instance.PlayField.WarmpUpTime;
		// Example: warm-up 5 s, delay 1 s, interval 1.5 s leaves no delay and 4 s of warm-up, so
		// ceil(4 / 1.5) = 3 pieces spawn pre-moved by 4, 2.5 and 1 s, and the next comes after 4.5
		// - 4 = 0.5 s. A warm-up shorter than the delay only shortens the delay.
		float warmupDeltaInit = (totalWarmUp >= spawnDelay) ? 0.0f : (spawnDelay - totalWarmUp);
		totalWarmUp -= spawnDelay;
		this.spawnDelay = warmupDeltaInit;
		if (totalWarmUp > 0.0f)
		{
			int warmupSpawns = Mathf.CeilToInt(totalWarmUp / this.SecondsBetweenSpawns);
			for (int i = 0; i < warmupSpawns; ++i)
			{
				float offsetTime = totalWarmUp - (i * this.SecondsBetweenSpawns);
				Spawn(offsetTime);
			}
			_secondsLeft = (this.SecondsBetweenSpawns * warmupSpawns) - totalWarmUp;
		}
	}

	private IEnumerator DoStartSpawning()
	{
		// _secondsLeft is 0 when no warm-up spawns ran, so the first piece then spawns right after
		// the delay.
		yield return new WaitForSeconds(this.spawnDelay);
		_isSpawning = true;
		while (_isSpawning)
		{
			yield return new WaitForSeconds(_secondsLeft);

			//sanity check on null because we might have lost the RiskyRescueController instance
			if (RiskyRescueController.Instance != null)
            {
                _secondsLeft = SecondsBetweenSpawns;
                Spawn(0.0f);
			}
			else
            {
                break;
            }
		}
	}

	private void Spawn(float offsetTime = 0.0f)
	{
		var instance = visual.Spawn();
		var model = RRBoardPieceFactory.CreateMovingPiece(pieceType, lane, zPos, objectsGoingForward);
		// Moving by offsetTime × speed puts a warm-up piece where it would be after that many
		// seconds of travel.
		model.Move(0, offsetTime * model.Speed);
		instance.SetModel(model);
		// Repositioning at once places the view without waiting for the next playfield update.
		instance.Reposition();
		RiskyRescueController.Instance.PlayField.RegisterMovingBoardPiece(model, instance);
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(RiskyRescueMessages.GameStarted, StartSpawning);
	}
}
