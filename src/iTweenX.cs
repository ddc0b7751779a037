/// <summary>
/// Holds iTween hash parameter key names as static readonly strings, so a caller can write
/// iTweenX.time in place of the literal. Each value is its field's name in lower case, for example
/// onCompleteTarget holds "oncompletetarget". The strings must match the keys iTween reads, or the
/// setting is quietly lost in the hash. Because these are readonly fields rather than constants,
/// they cannot appear in switch case labels or attribute arguments.
/// </summary>
public static class iTweenX
{
    // Properties
    public static readonly string name = "name";
    public static readonly string amount = "amount";
    public static readonly string time = "time";
    public static readonly string speed = "speed";
    public static readonly string delay = "delay";
    public static readonly string from = "from";
    public static readonly string to = "to";
    public static readonly string position = "position";
    public static readonly string scale = "scale";
    public static readonly string x = "x";
    public static readonly string y = "y";
    public static readonly string z = "z";
    public static readonly string islocal = "islocal";
    public static readonly string looktime = "looktime";
    public static readonly string color = "color";
    public static readonly string r = "r";
    public static readonly string g = "g";
    public static readonly string b = "b";
    public static readonly string a = "a";
    public static readonly string NamedColorValue = "namedcolorvalue";
    public static readonly string rotation = "rotation";
    public static readonly string looktarget = "looktarget";
    public static readonly string axis = "axis";
    public static readonly string audioSource = "audiosource";
    public static readonly string volume = "volume";
    public static readonly string pitch = "pitch";
    public static readonly string alpha = "alpha";
    public static readonly string includechildren = "includechildren";
    public static readonly string onStart = "onstart";
    public static readonly string onStartTarget = "onstarttarget";
    public static readonly string onStartParams = "onstartparams";
    public static readonly string onUpdate = "onupdate";
    public static readonly string onUpdateTarget = "onupdatetarget";
    public static readonly string onUpdateParams = "onupdateparams";
    public static readonly string onComplete = "oncomplete";
    public static readonly string onCompleteTarget = "oncompletetarget";
    public static readonly string onCompleteParams = "oncompleteparams";
    public static readonly string ignoreTimescale = "ignoretimescale";
    public static readonly string easeType = "easetype";
    public static readonly string looptype = "looptype";
    public static readonly string up = "up";
    public static readonly string path = "path";
}
