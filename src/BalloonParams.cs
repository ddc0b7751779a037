using UnityEngine;

/// <summary>
/// Settings for one speech balloon: which actor it sits on, which localized line and voice clip it
/// uses, and how long and how large it shows.
/// </summary>
public class BalloonParams
{
    /// <summary>
    /// Initializes a new instance of this class using the default size.
    /// </summary>
    /// <param name="actor">The GameObject to display the balloon for</param>
    /// <param name="onelinerId">The loca id of the sound to be played</param>
    /// <param name="anchorName">The name of the balloon anchor bone</param>
    public BalloonParams(GameObject actor, string onelinerId, string anchorName) : this(actor, onelinerId, anchorName, DefaultSize)
    {
    }

    /// <summary>
    /// Initializes a new instance of this class with all possible parameters set
    /// </summary>
    /// <param name="actor">The GameObject to display the balloon for</param>
    /// <param name="onelinerId">The loca id of the sound to be played</param>
    /// <param name="anchorName">The name of the balloon anchor bone</param>
    /// <param name="scale">The size of the overhead speech bubble</param>
    public BalloonParams(GameObject actor, string onelinerId, string anchorName, float scale) : this(actor, onelinerId, anchorName, scale, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of this class with all possible parameters set
    /// </summary>
    /// <param name="actor">The GameObject to display the balloon for</param>
    /// <param name="onelinerId">The loca id of the sound to be played</param>
    /// <param name="anchorName">The name of the balloon anchor bone</param>
    /// <param name="scale">The size of the overhead speech bubble</param>
    /// <param name="lookatCamera">The camera that should be probed for its direction - default is Camera.main</param>
    public BalloonParams(GameObject actor, string onelinerId, string anchorName, float scale, Camera lookatCamera)
    {
        this.actorInstance = actor;
        this.onelinerId = onelinerId;
        this.anchorName = anchorName;
        this.size = scale;
        this.LookatCamera = lookatCamera;

        // With no anchor given, the actor's ActorInfo supplies one, preferring the balloon anchor
        // over the head bone; without ActorInfo the name stays empty and the balloon is placed on
        // the actor's root transform.
        if (string.IsNullOrEmpty(this.anchorName))
        {
            // Throws if actor is null, because the lookup runs before any null check.
            ActorInfo actorInfo = actor.GetComponent<ActorInfo>();

            if (actorInfo != null)
            {
                if (!string.IsNullOrEmpty(actorInfo.balloonAnchorName))
                {
                    this.anchorName = actorInfo.balloonAnchorName;
                }
                else
                {
                    this.anchorName = actorInfo.headBoneName;
                }
            }
        }
    }
    
    /// <summary>
    /// Gets a new instance of the balloon params class
    /// </summary>
    /// <param name="actor">The GameObject to display on</param>
    /// <param name="onelinerId">The loca id of the text and sound to be played</param>
    /// <param name="anchorName">The anchor bone name of the text balloon</param>
    /// <param name="onelinerScale">The size of the balloon - optional</param>
    /// <returns>A new instance setting the given parameters</returns>
    public static BalloonParams CreateBalloonParams(GameObject actor, string onelinerId, string anchorName = null, float onelinerScale = 1.0f)
    {
        // With the default arguments the scale becomes 1.0, not DefaultSize, because this calls
        // the overload that takes a scale.
        return new BalloonParams(actor, onelinerId, anchorName, onelinerScale);
    }

    /// <summary>
    /// Gets a new instance of the balloon params class that has a sound playing (default behaviour), but no visible balloon.
    /// </summary>
    /// <param name="actor">The GameObject to display on</param>
    /// <param name="onelinerId">The loca id of the text and sound to be played</param>
    /// <returns>A new instance setting the given parameters</returns>
    public static BalloonParams CreateInvisibleBalloonParams(GameObject actor, string onelinerId)
    {
        // Voice still plays; only the text is hidden.
        return new BalloonParams(actor, onelinerId, null) { BalloonVisible = false };
    }

    /// <summary>
    /// Gets a new instance of the silent balloon params settings. The method sets all necessary properties to display a silent balloon with the given parameters
    /// </summary>
    /// <param name="actor">The GameObject to display the balloon with</param>
    /// <param name="onelinerKey">The id of the LOCA text to make the text which is not audible</param>
    /// <param name="showTime">The duration of the balloon</param>
    /// <returns>A new instance of this class with the properties already set</returns>
    public static BalloonParams CreateSilentBalloon(GameObject actor, string onelinerKey, float showTime)
    {
        // Passes an empty anchor name, which falls back to the actor's ActorInfo anchor as in the
        // constructor.
        return CreateSilentBalloon(actor, onelinerKey, string.Empty, showTime);
    }

    /// <summary>
    /// Gets a new instance of the silent balloon params settings. The method sets all necessary properties to display a silent balloon with the given parameters
    /// </summary>
    /// <param name="actor">The GameObject to display the balloon with</param>
    /// <param name="onelinerKey">The id of the LOCA text to make the text which is not audible</param>
    /// <param name="anchorName">The anchor bone name of the text balloon</param>
    /// <returns>A new instance of this class with the properties already set</returns>
    public static BalloonParams CreateSilentBalloon(GameObject actor, string onelinerKey, string anchorName)
    {
        return CreateSilentBalloon(actor, onelinerKey, anchorName, DefaultShowTime);
    }

    /// <summary>
    /// Gets a new instance of the silent balloon params settings. The method sets all necessary properties to display a silent balloon with the given parameters
    /// </summary>
    /// <param name="actor">The GameObject to display the balloon with</param>
    /// <param name="onelinerKey">The id of the LOCA text to make the text which is not audible</param>
    /// <param name="anchorName">The anchor bone name of the text balloon</param>
    /// <param name="showTime">The duration of the balloon</param>
    /// <returns>A new instance of this class with the properties already set</returns>
    public static BalloonParams CreateSilentBalloon(GameObject actor, string onelinerKey, string anchorName, float showTime)
    {
        // Without audio, ShowTime is never replaced by the clip length, so the given duration is
        // the one used.
        return new BalloonParams(actor, onelinerKey, anchorName) { PlayAudio = false, ShowTime = showTime };
    }

    #region Fields

    static readonly float DefaultShowTime = 5.0f;
    static readonly float DefaultSize = 1.5f;

    string anchorName = null;
    GameObject actorInstance;
    string onelinerId;
    float showTime = DefaultShowTime;
    /// <summary>
    /// Only a placeholder, since every constructor path assigns size.
    /// </summary>
    float size = 0.1f;
    bool playAudio = true;
    bool balloonVisible = true;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the actor instance that will be host to the balloon widget
    /// </summary>
    public GameObject ActorInstance
    {
        get { return actorInstance; }
    }

    /// <summary>
    /// Gets the loca id of the one liner and sound to be played
    /// </summary>
    public string OnelinerId
    {
        get { return onelinerId; }
    }

    /// <summary>
    /// Gets the showtime of the balloon in seconds - default is five seconds
    /// </summary>
    public float ShowTime
    {
        get { return showTime; }
        // When audio plays and a clip is found, the balloon controller overwrites this with the
        // clip length plus any delay.
        set { showTime = value; }
    }

    /// <summary>
    /// Gets or sets wether or not an audio file should be played to coincide with the balloon.
    /// </summary>
    public bool PlayAudio
    {
        get { return playAudio; }
        set { playAudio = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating that the voices bahavior with timeout delay should be overridden
    /// </summary>
    public bool NoDelayAfterAudio { get; set; }

    /// <summary>
    /// Gets or sets a value indicating if the balloon should be force showing.
    /// </summary>
    public bool Force { get; set; }

    /// <summary>
    /// Gets or sets a value indicating weather or not the lower balloon contents should be used
    /// </summary>
    public bool UseLowerBalloons { get; set; }

    /// <summary>
    /// Gets the anchor bone name  of the actor instance that the balloon should be placed over
    /// </summary>
    public string AnchorName
    {
        get { return anchorName; }
    }

    /// <summary>
    /// Gets the scale of the overhead speech bubble
    /// </summary>
    public float Size
    {
        // Scale of the overhead speech bubble; note that CreateBalloonParams defaults it to 1.0
        // while the three-argument constructor uses DefaultSize of 1.5.
        get { return size; }
        set { size = value; }
    }

    /// <summary>
    /// Gets the camera to look at for determing screen dimensions - Default is Camera.main
    /// </summary>
    public Camera LookatCamera { get; private set; }

    /// <summary>
    /// Gets a value indicating if the balloon itself should be shown. If set to false, only the sound file to accompany the oneliner would be played.
    /// </summary>
    public bool BalloonVisible
    {
        get { return balloonVisible; }
        set { balloonVisible = value; }
    }
    #endregion
}
