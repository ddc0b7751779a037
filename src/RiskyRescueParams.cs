/*
 * Scene parameter asset for the game, creatable from the asset menu. The lane layout, island
 * offset and travel direction shape the playfield. The story flag, score target and lives decide
 * the outcome.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Minigame Params/Risky Rescue Params")]
public class RiskyRescueParams : GameParams {
	[SerializeField] private List<RRLaneModel> _laneData;
	[SerializeField] private float _islandZOffset;
	[SerializeField] private bool _leftToRight;

	[SerializeField] private bool _isStory = true;
	public bool IsStory { get { return this._isStory; } set { this._isStory = value; } }
	[SerializeField] private int _scoreToReach = 3;
	public int ScoreToReach { get { return this._scoreToReach; } }
	[SerializeField] private int _lives = 3;
	public int Lives { get { return this._lives; } set { this._lives = value; } }

	public List<RRLaneModel> LaneData { get { return _laneData; } }
	public float IslandZOffset { get { return this._islandZOffset; } }

	public bool LeftToRight { get {return this._leftToRight; } set {this._leftToRight = value;}}

	[SerializeField] private int _scoreToReachIsland = 2;
	/// <summary>
	/// With the default of 2, the rope appears at the first checkpoint where Score is at least 2.
	/// </summary>
	public bool ReachedIsland { get { return this._scoreToReachIsland <= this.Score;} }
}
