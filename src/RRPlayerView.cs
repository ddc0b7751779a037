/*
 * Drives the player's avatar in a lane game: keyboard axes and on-screen touch input move the
 * player model forward and back within a lane, or start an animated jump to a neighboring lane.
 * The avatar is built from the player's profile once that is available. Messenger messages create
 * the player, reposition it on playfield updates, make it flicker after a death and stop input at
 * game end. The transform follows the model except during a jump, when the jump coroutine owns the
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Lornevel;
using Lornevel.Networking;

public class RRPlayerView : MonoBehaviour
{
	public RuntimeAnimatorController animsController;
	
	private RRPlayerModel _player;
	private GameObject _avatar;
	private Vector3 _position;
	private float _centerOffset;
	/// <summary>
	/// A lane change takes 0.25 seconds, split into a rising half and a falling half.
	/// </summary>
	private readonly float _laneChangeDuration = 0.25f;
	/// <summary>
	/// While set, Update ignores input and Reposition keeps the jump's position instead of
	/// recomputing it.
	/// </summary>
	private bool _isChangingLanes;
	private bool _isAcceptingInput;
	/// <summary>
	/// Touch handlers add their values here; Update adds the sums to the keyboard axes.
	/// </summary>
	private Vector2 _touchInput;
	private Animator _animator;
	private Coroutine _flickerRoutine;

	/// <summary>
	/// Rotations about y: north faces +z, east +x.
	/// </summary>
	private readonly Quaternion _north = Quaternion.Euler(0.0f, 0.0f, 0.0f);
	private readonly Quaternion _east = Quaternion.Euler(0.0f, 90.0f, 0.0f);
	private readonly Quaternion _south = Quaternion.Euler(0.0f, 180.0f, 0.0f);
	private readonly Quaternion _west = Quaternion.Euler(0.0f, 270.0f, 0.0f);

	void Awake()
	{
		Messenger.AddListener<RRPlayerModel>(RiskyRescueMessages.PlayerCreated, OnPlayerCreated);
        Messenger.AddListener(RiskyRescueMessages.PlayFieldUpdated, Reposition);
		Messenger.AddListener(RiskyRescueMessages.PlayerDead, OnPlayerDead);
        Messenger.AddListener(RiskyRescueMessages.GameEnded, OnGameEnded);
	}

	private void OnPlayerCreated(RRPlayerModel player)
	{
        _player = player;
        _centerOffset = RRPlayfieldView.LaneWidth / 2.0f;
		// The avatar loads asynchronously, so _avatar and _animator stay null for a while; Update
		// checks _animator before using it.
		StartCoroutine(DoGetPlayer());
		_isAcceptingInput = true;
    }
	
    private IEnumerator DoGetPlayer()
    {
        // Waits for a profile, asks for avatar info if it is missing, waits for that info, then
        // loads the avatar config.
        while (!ProfileMan.HasProfile)
        {
            yield return null;
        }
        if (!ProfileMan.Instance.Profile.HasAvatarInfo)
        {
            ProfileMan.Instance.Profile.UpdateAvatar();
        }

        while(!ProfileMan.Instance.Profile.HasAvatarInfo)
        {
            yield return null;
        }
        yield return StartCoroutine(GameController.Instance.PlayerCreator.LoadActiveConfig(true));
		_avatar = GameController.Instance.PlayerCreator.CreatePlayerModel();
        _avatar.transform.SetParent(this.transform, false);
        _animator = _avatar.GetComponent<Animator>();
        _animator.runtimeAnimatorController = animsController;
		// Root motion is off so the avatar's animations never move it; this view sets the
		// position.
		_animator.applyRootMotion = false;
		_avatar.AddComponent<RiskyRescuePlayerSoundHandler>();
    }

	private void Reposition()
	{
		// During a jump DoChangeLane owns x and z, so only the stored position is applied; y
		// follows the playfield surface height.
		if (!_isChangingLanes)
		{
			_position.x = _player.Lane * RRPlayfieldView.LaneWidth + _centerOffset;
			_position.y = RiskyRescueController.Instance.PlayField.SurfaceHeight;
			_position.z = _player.ZPos + _centerOffset;
		}
		this.transform.position = _position;
	}

	private void OnPlayerDead()
	{
		if (_flickerRoutine != null)
		{
			StopCoroutine(_flickerRoutine);
		}
		// A new death restarts the flicker rather than running two flickers at once.
		_flickerRoutine = StartCoroutine(DoAvatarFlicker(.1f, 5, 3));
	}

	private IEnumerator DoAvatarFlicker(float interval, int amount, int amountBeforeInput)
	{
		_isAcceptingInput = false;
		amountBeforeInput = Mathf.Min(amountBeforeInput, amount);
		WaitForSeconds intervalWaiter = new WaitForSeconds(interval);
		// With the call above, five off-on cycles of 0.1 s each last one second, and input returns
		// after the fourth cycle, once i reaches 3.
		for (int i = 0; i < amount; ++i)
        {
            yield return intervalWaiter;
            _avatar.SetActive(false);
			yield return intervalWaiter;
			_avatar.SetActive(true);
			_isAcceptingInput = i >= amountBeforeInput;
        }
		_flickerRoutine = null;
    }

	public void UpdateHorizontalTouchInput(int value)
	{
		_touchInput.x += value;
	}

	public void UpdateVerticalTouchInput(int value)
	{
		_touchInput.y += value;
	}

	void Update()
	{
        if (_player != null && !_isChangingLanes && _isAcceptingInput)
        {
            var gc = GameController.Instance;
            bool isQwerty = gc.IsQuerty;
            var xInputName = isQwerty ? "HorizontalQwerty" : "Horizontal";
            var zInputName = isQwerty ? "VerticalQwerty" : "Vertical";
            float xInput = Input.GetAxisRaw(xInputName);
            float zInput = Input.GetAxisRaw(zInputName);
            // Keyboard and touch are summed and clamped, so both pressing right still gives 1.
            xInput = Mathf.Clamp(xInput + _touchInput.x, -1.0f, 1.0f);
            zInput = Mathf.Clamp(zInput + _touchInput.y, -1.0f, 1.0f);

            // Sideways input wins: any nonzero x starts a jump and skips forward movement for that
            // frame.
            if (xInput != 0.0f)
            {
                int laneDelta = 0;
                if (xInput > 0.0f)
                {
                    laneDelta = 1;
                }
                if (xInput < 0.0f)
                {
                    laneDelta = -1;
                }
                RiskyRescueController.Instance.PlayField.CurrentPlatform = null;
                StartCoroutine(DoChangeLane(laneDelta));
            }
            else
            {
                // Forward speed is per second: zInput 1 at speed 4 over a 0.02 s frame moves the
                // model 0.08.
                _player.Move(0, zInput * Time.deltaTime * _player.Speed);
            }
            RotatePlayer(xInput, zInput);


            if(_animator != null)
                _animator.SetFloat("Speed",Mathf.Abs(zInput));
        }
    }

	private IEnumerator DoChangeLane(int laneDelta)
	{
		// Both flags are held for the whole jump and cleared together at its end.
		_player.ZPosIsLocked = _isChangingLanes = true;
		float time = 0.0f;

		Vector3 startPos = _position;
		// The jump arcs through a point half a lane over and 0.5 up: with laneDelta 1 that is
		// +1.125 in x, ending at +2.25.
		Vector3 midPos = _position
						  + Vector3.right * (laneDelta * RRPlayfieldView.LaneWidth / 2)
						  + Vector3.up * 0.5f;
		Vector3 endPos = _position
						  + Vector3.right * (laneDelta * RRPlayfieldView.LaneWidth);
        if(_animator != null)
            _animator.SetBool("Jumping", true);
        Messenger.Broadcast(RiskyRescueMessages.PlayerJumps);
		// Vector3.Lerp clamps t to 1, so the frame that overshoots half the duration lands exactly
		// on the midpoint.
		while (time < _laneChangeDuration / 2.0f)
		{
			time += Time.deltaTime;
			_position = Vector3.Lerp(startPos, midPos, time / (_laneChangeDuration / 2.0f));
			ClampPlayerPostion();
			yield return null;
		}

		time = 0.0f;
		// The model switches lane at the top of the arc, halfway through the jump.
		_player.Move(laneDelta, 0.0f);
		while (time < _laneChangeDuration / 2.0f)
		{
			time += Time.deltaTime;
			_position = Vector3.Lerp(midPos, endPos, time / (_laneChangeDuration / 2.0f));
			ClampPlayerPostion();
			yield return null;
		}
        if(_animator != null)
            _animator.SetBool("Jumping", false);
        _player.ZPosIsLocked = _isChangingLanes = false;

    }

	void ClampPlayerPostion()
	{
		// With 4 lanes x stays between 1.125 and 7.875, so a jump off the outer edge rises and
		// falls in place.
		_position.x = Mathf.Clamp(_position.x,
									  _centerOffset,
									  (RiskyRescueController.Instance.PlayField.LaneCount - 1) * RRPlayfieldView.LaneWidth + _centerOffset);
	}

	void RotatePlayer(float xInput, float zInput)
	{
		if (xInput != 0.0f)
		{
			transform.rotation = xInput > 0.0f ? _east : _west;
		}
		else if (Mathf.Abs(zInput) > 0.0f)
		{
			transform.rotation =  zInput > 0.0f ? _north : _south;
		}
	}

    void OnGameEnded()
    {
        _isAcceptingInput = false;
    }

    void OnDestroy()
	{
		if (_player != null)
		{
			// The model is destroyed together with its view.
			_player.Destroy();
		}
		Messenger.RemoveListener<RRPlayerModel>(RiskyRescueMessages.PlayerCreated, OnPlayerCreated);
        Messenger.RemoveListener(RiskyRescueMessages.PlayFieldUpdated, Reposition);
		Messenger.RemoveListener(RiskyRescueMessages.PlayerDead, OnPlayerDead);
		Messenger.RemoveListener(RiskyRescueMessages.GameEnded, OnGameEnded);
    }
}
