using UnityEngine;

/// <summary>
/// State used for when a companion is aiming (visualy, also doing an animation if possible)
/// </summary>
public class TT_CompanionAimingState : TT_BaseCompanionState {

    #region Private fields

    /// <summary>
    ///  Counter for how long the companion has been aiming at a target.
    /// </summary>
    private float _time = 0.0f;

    /// <summary>
    /// The decal prefab
    /// </summary>
    private GameObject decal;

    /// <summary>
    /// Has the companion shot the laser?
    /// </summary>
    private bool _hasShot = false;
    #endregion

    #region Public static fields

    /// <summary>
    /// The states name.
    /// </summary>
    public static readonly string StateName = "CompanionAimingState";

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TT_CompanionAimingState"/> class.
    /// </summary>
    /// <param name="data">The AI data this state belongs to.</param>
    public TT_CompanionAimingState(TT_CompanionAIData data) {
        Data = data;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets the name of the state.
    /// </summary>
    /// <value>The name.</value>
    public override string Name {
        get {
            return StateName;
        }
    }

    /// <summary>
    /// Gets the minimum time for update.
    /// </summary>
    /// <value>The minimum time for update.</value>
    protected override float MinimumTimeForUpdate {
        get {
            // Equal bounds make the single update fall exactly at AimTime, when the shot is due.
            return TT_CompanionAIData.AimTime;
        }
    }

    /// <summary>
    /// Gets the maximum time for update.
    /// </summary>
    /// <value>The maximum time for update.</value>
    protected override float MaximumTimeForUpdate {
        get {
            return TT_CompanionAIData.AimTime;
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Gets the next state depending on if the thief is missing, or if a target has been hit or not.
    /// </summary>
    /// <returns>The next state.</returns>
    public override string GetNextState() {
        // A lost thief overrides a pending shot.
        if (Data.TimeThief == null) {
            return TT_CompanionSearchingThiefState.StateName;
        }
        if (_hasShot) {
            return TT_CompanionFollowingThiefState.StateName;
        }
        return base.GetNextState();
    }

    #endregion

    #region Public methods - Overriden from BaseAIState

    /// <summary>
    /// Starts aiming the laser, and creates the decal prefab.
    /// </summary>
    public override void OnStateEnter() {
        _time = 0;
        _hasShot = false;
        // Aiming and the aim decal only start when an aiming decal is set; the laser may still
        // fire on update.
        if (Data.aimingDecal != null) {
            Data.laserBeam.StartAiming(Data.CurrentAimTarget.Position, TT_CompanionAIData.AimTime);
            decal = GameObject.Instantiate(Data.aimingDecal, Data.CurrentAimTarget.Position, Quaternion.identity) as GameObject;

        }
    }

    /// <summary>
    /// Stops moving, deletes the prefab and stops the laser.
    /// </summary>
    public override void OnStateExit() {
        Data.WantedSpeed = 0;
        if (decal != null) {
            // The decal reference is kept after Destroy, so a later exit without a new decal would
            // Destroy it again.
            Object.Destroy(decal.gameObject);
        }
        // Only an unfinished aim gets cut off when leaving early.
        if (Data.laserBeam.CurrentlyAiming) {
            Data.laserBeam.StopLaser();
        }
    }

    /// <summary>
    /// Update the internal timer.
    /// </summary>
    /// <param name="deltaTime">Delta time.</param>
    public override void OnStateUpdate(float deltaTime) {
        _time += deltaTime;
        // Once the timer is past AimTime, every update fires again until GetNextState moves on to
        // following.
        if (_time >= TT_CompanionAIData.AimTime) {
            {
                var position = Data.CurrentAimTarget.Position;
                // The impact decal is placed on the ground plane.
                position.y = 0;
                if (Data.impactDecal != null) {
                    GameObject.Instantiate(Data.impactDecal, position, Quaternion.identity);
                }
            }
            Data.laserBeam.FireLaser();
            // Scaled time, so the refire delay in the following state is measured in game time.
            Data.TimeLastFire = TT_Time.ScaledTime;
            _hasShot = true;
        }
    }

    #endregion
}
