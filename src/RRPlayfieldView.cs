/*
 * Draws editor gizmos for each lane once the game has started, yellow for good lanes and blue for
 * the rest; its LaneWidth is the lane spacing the other views use.
 */
using UnityEngine;
using Lornevel;

public class RRPlayfieldView : MonoBehaviour
{
    public static readonly float LaneWidth = 2.25f;

	private RRPlayfieldController _playfield;
	private bool _isDrawing;

	void Awake()
	{
		Messenger.AddListener(RiskyRescueMessages.GameStarted, OnGameStarted);
	}

	void OnGameStarted()
	{
		_playfield = RiskyRescueController.Instance.PlayField;
        _isDrawing = true;
	}

	void OnDestroy()
	{
		Messenger.RemoveListener(RiskyRescueMessages.GameStarted, OnGameStarted);
	}

	void OnDrawGizmos()
	{
        // _playfield is only set on GameStarted, so nothing is drawn before that.
        if (_isDrawing)
        {
            Vector3 cubeSize = new Vector3(LaneWidth, -0.1f, _playfield.LaneLength);
            // Using half the size as the offset puts lane 0's corner at the origin, with each
            // following lane one width further along x.
            Vector3 centerOffset = cubeSize / 2.0f;
            for (int i = 0; i < _playfield.LaneCount; ++i)
            {
                Gizmos.color = _playfield.GetLaneData(i).IsGood ? Color.yellow : Color.blue;
                Gizmos.DrawCube(centerOffset + Vector3.right * LaneWidth * i, cubeSize);
            }
        }
	}
}
