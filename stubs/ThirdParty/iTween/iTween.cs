// Stand-in for iTween: tweens of position, rotation, scale, colour, sound and plain values that run over frames, eased, with callbacks sent by name.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One running tween is one iTween component on the tweened object; the static methods add them.
/// Options come in a Hashtable (see <see cref="Hash"/>); keys are matched without regard to case.
/// Callbacks (onstart, onupdate, oncomplete) are sent with SendMessage to their "...target" object,
/// or to the tweened object when none is given.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>
    /// This stub has only these ease types. iTween also has others, such as easeInOutQuad,
    /// easeInQuart, easeOutBack, easeInElastic, spring and punch. A name passed as text that is not
    /// listed here falls back to easeOutExpo in GetEase.
    /// </summary>
    public enum EaseType
    {
        easeInQuad,
        easeOutQuad,
        easeInCubic,
        easeOutCubic,
        easeInOutCubic,
        easeOutQuart,
        easeInOutQuint,
        easeInSine,
        easeOutSine,
        easeInOutSine,
        easeInExpo,
        easeOutExpo,
        easeInOutExpo,
        easeOutCirc,
        easeInOutCirc,
        linear,
        easeInBounce,
        easeOutBounce,
        easeInBack,
        easeInOutBack,
        easeOutElastic,
        easeInOutElastic,
    }

    private enum Kind
    {
        MoveTo,
        MoveBy,
        MovePath,
        ScaleTo,
        RotateTo,
        RotateBy,
        ColorTo,
        AudioTo,
        ValueTo,
        Shake,
    }

    private const float DefaultTime = 1f;
    private const EaseType DefaultEase = EaseType.easeOutExpo;

    private static readonly List<iTween> running = new List<iTween>();

    private Dictionary<string, object> args;
    private Kind kind;
    private string method;
    private string tweenName;
    private float time;
    private float delay;
    private float elapsed;
    private EaseType easeType;
    private string loopType;
    private bool reverse;
    private bool started;
    private bool stopped;
    private bool paused;
    private bool useRealTime;
    private bool isLocal;
    private bool fromMode;
    private Space space = Space.Self;

    private Vector3 startVector;
    private Vector3 endVector;
    private Vector3 appliedVector;
    private Vector3[] pathPoints;
    private object startValue;
    private object endValue;
    private List<Renderer> colorRenderers;
    private Color[] startColors;
    private Color[] endColors;
    private string namedColor;
    private AudioSource audioSource;
    private float startVolume, endVolume, startPitch, endPitch;
    private object currentValue;

    // ---- launching -------------------------------------------------------------------------

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2, StringComparer.OrdinalIgnoreCase);
        if (args.Length % 2 != 0)
        {
            // With an odd count, this stub logs an error and still returns a table of the complete
            // pairs, dropping the last key. iTween logs an error and returns null instead.
            Debug.LogError("iTween.Hash needs key and value pairs; the last key has no value.");
        }
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Dictionary<string, object> a = Clean(args);
        Launch(target, a, a.ContainsKey("path") ? Kind.MovePath : Kind.MoveTo, "to");
    }

    public static void MoveFrom(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.MoveTo, "from");
    }

    public static void MoveBy(GameObject target, Vector3 amount, float time)
    {
        MoveBy(target, Hash("amount", amount, "time", time));
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.MoveBy, "by");
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.ScaleTo, "to");
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.ScaleTo, "from");
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        RotateTo(target, Hash("rotation", rotation, "time", time));
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.RotateTo, "to");
    }

    /// <summary>Amounts are whole turns: 1 is 360 degrees.</summary>
    public static void RotateBy(GameObject target, Vector3 amount, float time)
    {
        RotateBy(target, Hash("amount", amount, "time", time));
    }

    public static void RotateBy(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.RotateBy, "by");
    }

    /// <summary>Amounts are degrees.</summary>
    public static void RotateAdd(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.RotateBy, "add");
    }

    public static void LookTo(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.RotateTo, "look");
    }

    public static void ColorTo(GameObject target, Color color, float time)
    {
        ColorTo(target, Hash("color", color, "time", time));
    }

    public static void ColorTo(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.ColorTo, "to");
    }

    public static void AudioTo(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.AudioTo, "to");
    }

    /// <summary>Tweens "from" to "to" (float, Vector2, Vector3, Color or Rect) and sends each value to "onupdate".</summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Dictionary<string, object> a = Clean(args);
        if (!a.ContainsKey("onupdate") || !a.ContainsKey("from") || !a.ContainsKey("to"))
        {
            Debug.LogError("iTween.ValueTo needs \"from\", \"to\" and \"onupdate\".");
            return;
        }
        Launch(target, a, Kind.ValueTo, "to");
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        Launch(target, Clean(args), Kind.Shake, "position");
    }

    private static Dictionary<string, object> Clean(Hashtable args)
    {
        Dictionary<string, object> clean = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        if (args != null)
        {
            foreach (DictionaryEntry entry in args)
            {
                clean[entry.Key.ToString()] = entry.Value;
            }
        }
        return clean;
    }

    private static void Launch(GameObject target, Dictionary<string, object> args, Kind kind, string method)
    {
        if (target == null)
        {
            return;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.kind = kind;
        tween.method = method;
        tween.tweenName = GetString(args, "name");
        tween.delay = GetFloat(args, "delay", 0f);
        tween.easeType = GetEase(args);
        tween.loopType = GetString(args, "looptype");
        tween.useRealTime = GetBool(args, "ignoretimescale", false);
        tween.isLocal = GetBool(args, "islocal", false);
        tween.fromMode = method == "from";
        running.Add(tween);
    }

    // ---- stopping, pausing, counting ---------------------------------------------------------

    public static void Stop(GameObject target)
    {
        Stop(target, false);
    }

    public static void Stop(GameObject target, bool includechildren)
    {
        foreach (iTween tween in Tweens(target, includechildren))
        {
            tween.Kill();
        }
    }

    public static void StopByName(GameObject target, string name)
    {
        foreach (iTween tween in Tweens(target, false))
        {
            if (tween.tweenName == name)
            {
                tween.Kill();
            }
        }
    }

    public static void Pause(GameObject target)
    {
        foreach (iTween tween in Tweens(target, false))
        {
            tween.paused = true;
        }
    }

    public static void Resume(GameObject target)
    {
        foreach (iTween tween in Tweens(target, false))
        {
            tween.paused = false;
        }
    }

    public static int Count(GameObject target)
    {
        return Tweens(target, false).Count;
    }

    private static List<iTween> Tweens(GameObject target, bool includeChildren)
    {
        List<iTween> found = new List<iTween>();
        if (target == null)
        {
            return found;
        }
        running.RemoveAll(t => t == null || t.stopped);
        foreach (iTween tween in running)
        {
            GameObject go = tween.gameObject;
            if (go == target || (includeChildren && go != null && IsBelow(go.transform, target.transform)))
            {
                found.Add(tween);
            }
        }
        return found;
    }

    private static bool IsBelow(Transform child, Transform parent)
    {
        for (Transform t = child; t != null; t = t.parent)
        {
            if (t == parent)
            {
                return true;
            }
        }
        return false;
    }

    private void Kill()
    {
        if (stopped)
        {
            return;
        }
        stopped = true;
        running.Remove(this);
        Destroy(this);
    }

    private void OnDestroy()
    {
        stopped = true;
        running.Remove(this);
    }

    // ---- running -----------------------------------------------------------------------------

    private void Update()
    {
        if (stopped || paused || args == null)
        {
            return;
        }
        float dt = useRealTime ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!started)
        {
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f)
                {
                    return;
                }
            }
            TweenStart();
            if (stopped)
            {
                return;
            }
            Apply(reverse ? 1f : 0f);
            SendCallback("onupdate", CurrentUpdateParam());
            if (time <= 0f)
            {
                Finish();
            }
            return;
        }

        elapsed += dt;
        if (elapsed >= time)
        {
            Finish();
            return;
        }
        float t = elapsed / time;
        Apply(reverse ? 1f - t : t);
        SendCallback("onupdate", CurrentUpdateParam());
    }

    private void Finish()
    {
        Apply(reverse ? 0f : 1f);
        SendCallback("onupdate", CurrentUpdateParam());

        // The loop type is read only as text here, because this stub has no LoopType enum. A
        // "loop" or "pingpong" tween returns before the oncomplete call below, so it never sends
        // oncomplete. iTween sends oncomplete at the end of every cycle, whether or not the tween
        // loops.
        if (string.Equals(loopType, "loop", StringComparison.OrdinalIgnoreCase))
        {
            elapsed = 0f;
            if (kind == Kind.MoveBy || kind == Kind.RotateBy)
            {
                appliedVector = Vector3.zero;
            }
            else
            {
                Apply(0f);
            }
            return;
        }
        if (string.Equals(loopType, "pingpong", StringComparison.OrdinalIgnoreCase))
        {
            elapsed = 0f;
            reverse = !reverse;
            return;
        }

        Kill();
        SendCallback("oncomplete", Get(args, "oncompleteparams"));
    }

    private void TweenStart()
    {
        started = true;
        elapsed = 0f;
        RemoveConflicts();
        SendCallback("onstart", Get(args, "onstartparams"));
        GenerateTargets();
        time = GetTime();
    }

    /// <summary>A new tween takes over from an older one of the same sort on the same object.</summary>
    private void RemoveConflicts()
    {
        if (kind == Kind.ValueTo)
        {
            return;
        }
        // This stub always kills the older running tween of the same kind and method. iTween
        // replaces the older one only when their arguments differ. When the arguments match,
        // iTween keeps the running tween and drops the new one instead.
        foreach (iTween other in running.ToArray())
        {
            if (other != this && other.gameObject == gameObject && other.started && !other.stopped && other.kind == kind && other.method == method)
            {
                other.Kill();
            }
        }
    }

    private float GetTime()
    {
        if (args.ContainsKey("time"))
        {
            return GetFloat(args, "time", DefaultTime);
        }
        if (args.ContainsKey("speed"))
        {
            float speed = GetFloat(args, "speed", 0f);
            if (speed > 0f)
            {
                return Distance() / speed;
            }
        }
        return DefaultTime;
    }

    private float Distance()
    {
        switch (kind)
        {
            case Kind.MovePath:
                float length = 0f;
                for (int i = 1; i < pathPoints.Length; i++)
                {
                    length += Vector3.Distance(pathPoints[i - 1], pathPoints[i]);
                }
                return length;
            case Kind.ValueTo:
                if (startValue is float)
                {
                    return Math.Abs((float)endValue - (float)startValue);
                }
                return 0f;
            default:
                return Vector3.Distance(startVector, endVector);
        }
    }

    private void GenerateTargets()
    {
        Transform tr = transform;
        switch (kind)
        {
            case Kind.MoveTo:
            {
                Vector3 current = isLocal ? tr.localPosition : tr.position;
                Vector3 target = current;
                object position = Get(args, "position");
                if (position is Transform)
                {
                    target = isLocal ? ((Transform)position).localPosition : ((Transform)position).position;
                }
                else if (position is Vector3)
                {
                    target = (Vector3)position;
                }
                target = Axes(target);
                StartEnd(current, target, v =>
                {
                    if (isLocal) tr.localPosition = v; else tr.position = v;
                });
                break;
            }
            case Kind.MovePath:
            {
                List<Vector3> points = new List<Vector3>();
                Vector3 current = isLocal ? tr.localPosition : tr.position;
                if (GetBool(args, "movetopath", true))
                {
                    points.Add(current);
                }
                points.AddRange(ToPoints(Get(args, "path")));
                if (points.Count < 2)
                {
                    points.Add(current);
                }
                pathPoints = PathControlPointGenerator(points.ToArray());
                break;
            }
            case Kind.MoveBy:
            case Kind.RotateBy:
            {
                object spaceValue = Get(args, "space");
                if (spaceValue is Space)
                {
                    space = (Space)spaceValue;
                }
                else if (args.ContainsKey("islocal"))
                {
                    space = isLocal ? Space.Self : Space.World;
                }
                Vector3 amount = Vector3.zero;
                object value = Get(args, "amount");
                if (value is Vector3)
                {
                    amount = (Vector3)value;
                }
                amount = new Vector3(GetFloat(args, "x", amount.x), GetFloat(args, "y", amount.y), GetFloat(args, "z", amount.z));
                if (kind == Kind.RotateBy && method == "by")
                {
                    amount = amount * 360f;
                }
                startVector = Vector3.zero;
                endVector = amount;
                appliedVector = Vector3.zero;
                break;
            }
            case Kind.ScaleTo:
            {
                Vector3 current = tr.localScale;
                Vector3 target = current;
                object scale = Get(args, "scale");
                if (scale is Transform)
                {
                    target = ((Transform)scale).localScale;
                }
                else if (scale is Vector3)
                {
                    target = (Vector3)scale;
                }
                target = Axes(target);
                StartEnd(current, target, v => tr.localScale = v);
                break;
            }
            case Kind.RotateTo:
            {
                Vector3 current = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                Vector3 target = current;
                if (method == "look")
                {
                    target = LookEuler(current);
                }
                else
                {
                    object rotation = Get(args, "rotation");
                    if (rotation is Transform)
                    {
                        target = isLocal ? ((Transform)rotation).localEulerAngles : ((Transform)rotation).eulerAngles;
                    }
                    else if (rotation is Vector3)
                    {
                        target = (Vector3)rotation;
                    }
                    target = Axes(target);
                }
                StartEnd(current, target, v =>
                {
                    if (isLocal) tr.localEulerAngles = v; else tr.eulerAngles = v;
                });
                // Each angle turns the short way round.
                endVector = new Vector3(
                    startVector.x + ShortAngle(startVector.x, endVector.x),
                    startVector.y + ShortAngle(startVector.y, endVector.y),
                    startVector.z + ShortAngle(startVector.z, endVector.z));
                break;
            }
            case Kind.ColorTo:
                GenerateColorTargets();
                break;
            case Kind.AudioTo:
            {
                audioSource = Get(args, "audiosource") as AudioSource;
                if (audioSource == null)
                {
                    audioSource = GetComponent<AudioSource>();
                }
                if (audioSource == null)
                {
                    Debug.LogError("iTween.AudioTo: no AudioSource on " + name);
                    Kill();
                    return;
                }
                startVolume = audioSource.volume;
                startPitch = audioSource.pitch;
                endVolume = GetFloat(args, "volume", startVolume);
                endPitch = GetFloat(args, "pitch", startPitch);
                break;
            }
            case Kind.ValueTo:
            {
                startValue = Normalize(Get(args, "from"));
                endValue = Normalize(Get(args, "to"));
                if (startValue == null || endValue == null || startValue.GetType() != endValue.GetType())
                {
                    Debug.LogError("iTween.ValueTo: \"from\" and \"to\" must be of one type.");
                    Kill();
                }
                break;
            }
            case Kind.Shake:
            {
                startVector = isLocal ? tr.localPosition : tr.position;
                Vector3 amount = Vector3.zero;
                object value = Get(args, "amount");
                if (value is Vector3)
                {
                    amount = (Vector3)value;
                }
                endVector = new Vector3(GetFloat(args, "x", amount.x), GetFloat(args, "y", amount.y), GetFloat(args, "z", amount.z));
                break;
            }
        }
    }

    /// <summary>Sets start and end; a "from" tween swaps them and jumps to its start at once.</summary>
    private void StartEnd(Vector3 current, Vector3 target, Action<Vector3> set)
    {
        if (fromMode)
        {
            startVector = target;
            endVector = current;
            set(target);
        }
        else
        {
            startVector = current;
            endVector = target;
        }
    }

    private Vector3 Axes(Vector3 v)
    {
        return new Vector3(GetFloat(args, "x", v.x), GetFloat(args, "y", v.y), GetFloat(args, "z", v.z));
    }

    private Vector3 LookEuler(Vector3 current)
    {
        Transform tr = transform;
        object target = Get(args, "looktarget");
        Vector3 point = target is Transform ? ((Transform)target).position : target is Vector3 ? (Vector3)target : tr.position + tr.forward;
        Quaternion saved = tr.rotation;
        tr.LookAt(point);
        Vector3 look = isLocal ? tr.localEulerAngles : tr.eulerAngles;
        tr.rotation = saved;
        string axis = GetString(args, "axis");
        if (!string.IsNullOrEmpty(axis))
        {
            // Only the named axis turns; the others keep their angles.
            look = new Vector3(
                axis == "x" ? look.x : current.x,
                axis == "y" ? look.y : current.y,
                axis == "z" ? look.z : current.z);
        }
        return look;
    }

    private void GenerateColorTargets()
    {
        colorRenderers = new List<Renderer>();
        if (GetBool(args, "includechildren", true))
        {
            colorRenderers.AddRange(GetComponentsInChildren<Renderer>());
        }
        else
        {
            Renderer own = GetComponent<Renderer>();
            if (own != null)
            {
                colorRenderers.Add(own);
            }
        }
        namedColor = GetString(args, "namedcolorvalue");
        startColors = new Color[colorRenderers.Count];
        endColors = new Color[colorRenderers.Count];
        for (int i = 0; i < colorRenderers.Count; i++)
        {
            // Each renderer's colour is read and written through r.material alone. iTween tweens
            // every material of a renderer, and it can also tween the colour of a Light.
            Color current = ReadColor(colorRenderers[i]);
            Color target = current;
            object color = Get(args, "color");
            if (color is Color)
            {
                target = (Color)color;
            }
            target = new Color(GetFloat(args, "r", target.r), GetFloat(args, "g", target.g), GetFloat(args, "b", target.b), GetFloat(args, "a", target.a));
            if (fromMode)
            {
                startColors[i] = target;
                endColors[i] = current;
            }
            else
            {
                startColors[i] = current;
                endColors[i] = target;
            }
        }
    }

    private Color ReadColor(Renderer r)
    {
        if (r == null || r.material == null)
        {
            return new Color(1f, 1f, 1f, 1f);
        }
        return string.IsNullOrEmpty(namedColor) ? r.material.color : r.material.GetColor(namedColor);
    }

    private void WriteColor(Renderer r, Color c)
    {
        if (r == null || r.material == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(namedColor))
        {
            r.material.color = c;
        }
        else
        {
            r.material.SetColor(namedColor, c);
        }
    }

    /// <summary>Puts the tween at linear progress t (0..1), eased.</summary>
    private void Apply(float t)
    {
        float e = Ease(easeType, t);
        Transform tr = transform;
        switch (kind)
        {
            case Kind.MoveTo:
            {
                Vector3 v = Lerp(startVector, endVector, e);
                if (isLocal) tr.localPosition = v; else tr.position = v;
                LookAlong(null);
                break;
            }
            case Kind.MovePath:
            {
                Vector3 v = Interp(pathPoints, Mathf.Clamp01(e));
                if (isLocal) tr.localPosition = v; else tr.position = v;
                // The look-ahead here is fixed at 0.01, added to the eased progress. iTween reads
                // it from a "lookahead" key, which defaults to 0.05.
                LookAlong(GetBool(args, "orienttopath", false) ? (Vector3?)Interp(pathPoints, Mathf.Clamp01(e + 0.01f)) : null);
                break;
            }
            case Kind.MoveBy:
            {
                Vector3 now = Lerp(startVector, endVector, e);
                Vector3 step = now - appliedVector;
                appliedVector = now;
                if (space == Space.Self)
                {
                    tr.position = tr.position + tr.rotation * step;
                }
                else
                {
                    tr.position = tr.position + step;
                }
                break;
            }
            case Kind.RotateBy:
            {
                Vector3 now = Lerp(startVector, endVector, e);
                Vector3 step = now - appliedVector;
                appliedVector = now;
                tr.Rotate(step.x, step.y, step.z, space);
                break;
            }
            case Kind.ScaleTo:
                tr.localScale = Lerp(startVector, endVector, e);
                break;
            case Kind.RotateTo:
            {
                Vector3 v = Lerp(startVector, endVector, e);
                if (isLocal) tr.localEulerAngles = v; else tr.eulerAngles = v;
                break;
            }
            case Kind.ColorTo:
                for (int i = 0; i < colorRenderers.Count; i++)
                {
                    WriteColor(colorRenderers[i], Lerp(startColors[i], endColors[i], e));
                }
                break;
            case Kind.AudioTo:
                if (audioSource != null)
                {
                    audioSource.volume = startVolume + (endVolume - startVolume) * e;
                    audioSource.pitch = startPitch + (endPitch - startPitch) * e;
                }
                break;
            case Kind.ValueTo:
                break;
            case Kind.Shake:
            {
                // The shake dies down over the tween and ends where it began.
                Vector3 offset = Vector3.zero;
                if (t < 1f)
                {
                    float left = 1f - t;
                    offset = new Vector3(
                        UnityEngine.Random.Range(-endVector.x, endVector.x) * left,
                        UnityEngine.Random.Range(-endVector.y, endVector.y) * left,
                        UnityEngine.Random.Range(-endVector.z, endVector.z) * left);
                }
                Vector3 v = startVector + offset;
                if (isLocal) tr.localPosition = v; else tr.position = v;
                break;
            }
        }
        if (kind == Kind.ValueTo)
        {
            currentValue = LerpValue(startValue, endValue, e);
        }
    }

    private object CurrentUpdateParam()
    {
        return kind == Kind.ValueTo ? currentValue : Get(args, "onupdateparams");
    }

    private void LookAlong(Vector3? next)
    {
        object target = Get(args, "looktarget");
        if (target is Transform)
        {
            transform.LookAt(((Transform)target).position);
        }
        else if (target is Vector3)
        {
            transform.LookAt((Vector3)target);
        }
        else if (next.HasValue)
        {
            transform.LookAt(next.Value);
        }
    }

    private void SendCallback(string key, object param)
    {
        string methodName = GetString(args, key);
        if (string.IsNullOrEmpty(methodName))
        {
            return;
        }
        GameObject receiver = Get(args, key + "target") as GameObject;
        if (receiver == null)
        {
            receiver = gameObject;
        }
        if (receiver == null)
        {
            return;
        }
        if (param == null)
        {
            receiver.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            receiver.SendMessage(methodName, param, SendMessageOptions.DontRequireReceiver);
        }
    }

    // ---- values ------------------------------------------------------------------------------

    private static object Normalize(object value)
    {
        if (value is int || value is double || value is long || value is short || value is byte || value is decimal)
        {
            return Convert.ToSingle(value);
        }
        return value;
    }

    private static object LerpValue(object from, object to, float e)
    {
        if (from is float)
        {
            return (float)from + ((float)to - (float)from) * e;
        }
        if (from is Vector3)
        {
            return Lerp((Vector3)from, (Vector3)to, e);
        }
        if (from is Vector2)
        {
            Vector2 a = (Vector2)from, b = (Vector2)to;
            return new Vector2(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e);
        }
        if (from is Color)
        {
            return Lerp((Color)from, (Color)to, e);
        }
        if (from is Rect)
        {
            Rect a = (Rect)from, b = (Rect)to;
            return new Rect(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.width + (b.width - a.width) * e, a.height + (b.height - a.height) * e);
        }
        return e < 1f ? from : to;
    }

    private static Vector3 Lerp(Vector3 a, Vector3 b, float e)
    {
        return new Vector3(a.x + (b.x - a.x) * e, a.y + (b.y - a.y) * e, a.z + (b.z - a.z) * e);
    }

    private static Color Lerp(Color a, Color b, float e)
    {
        return new Color(a.r + (b.r - a.r) * e, a.g + (b.g - a.g) * e, a.b + (b.b - a.b) * e, a.a + (b.a - a.a) * e);
    }

    /// <summary>Signed turn from one angle to another the short way round, in degrees.</summary>
    private static float ShortAngle(float from, float to)
    {
        float diff = (to - from) % 360f;
        if (diff > 180f) diff -= 360f;
        if (diff < -180f) diff += 360f;
        return diff;
    }

    private static object Get(Dictionary<string, object> args, string key)
    {
        object value;
        return args != null && args.TryGetValue(key, out value) ? value : null;
    }

    private static string GetString(Dictionary<string, object> args, string key)
    {
        object value = Get(args, key);
        return value == null ? null : value.ToString();
    }

    private static float GetFloat(Dictionary<string, object> args, string key, float fallback)
    {
        object value = Get(args, key);
        if (value == null)
        {
            return fallback;
        }
        try
        {
            return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
            return fallback;
        }
    }

    private static bool GetBool(Dictionary<string, object> args, string key, bool fallback)
    {
        object value = Get(args, key);
        if (value is bool)
        {
            return (bool)value;
        }
        bool parsed;
        return value != null && bool.TryParse(value.ToString(), out parsed) ? parsed : fallback;
    }

    private static EaseType GetEase(Dictionary<string, object> args)
    {
        object value = Get(args, "easetype");
        if (value is EaseType)
        {
            return (EaseType)value;
        }
        EaseType parsed;
        if (value != null && Enum.TryParse(value.ToString(), true, out parsed))
        {
            return parsed;
        }
        return DefaultEase;
    }

    private static Vector3[] ToPoints(object path)
    {
        if (path is Vector3[])
        {
            return (Vector3[])path;
        }
        if (path is Transform[])
        {
            return ToPoints((Transform[])path);
        }
        if (path is List<Vector3>)
        {
            return ((List<Vector3>)path).ToArray();
        }
        return new Vector3[0];
    }

    private static Vector3[] ToPoints(Transform[] path)
    {
        Vector3[] points = new Vector3[path.Length];
        for (int i = 0; i < path.Length; i++)
        {
            points[i] = path[i].position;
        }
        return points;
    }

    // ---- easing ------------------------------------------------------------------------------

    /// <summary>Eased progress for linear progress t in 0..1 (elastic and back ones overshoot).</summary>
    private static float Ease(EaseType type, float t)
    {
        const float pi = (float)Math.PI;
        switch (type)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutQuad: return -t * (t - 2f);
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeOutCubic: { float u = t - 1f; return u * u * u + 1f; }
            case EaseType.easeInOutCubic:
                return t < 0.5f ? 4f * t * t * t : 1f + 4f * (t - 1f) * (t - 1f) * (t - 1f);
            case EaseType.easeOutQuart: { float u = t - 1f; return 1f - u * u * u * u; }
            case EaseType.easeInOutQuint:
                return t < 0.5f ? 16f * t * t * t * t * t : 1f + 16f * (float)Math.Pow(t - 1f, 5);
            case EaseType.easeInSine: return 1f - (float)Math.Cos(t * pi / 2f);
            case EaseType.easeOutSine: return (float)Math.Sin(t * pi / 2f);
            case EaseType.easeInOutSine: return -0.5f * ((float)Math.Cos(pi * t) - 1f);
            case EaseType.easeInExpo: return t <= 0f ? 0f : (float)Math.Pow(2, 10f * (t - 1f));
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10f * t);
            case EaseType.easeInOutExpo:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20f * t - 10f) : 1f - 0.5f * (float)Math.Pow(2, -20f * t + 10f);
            case EaseType.easeOutCirc: { float u = t - 1f; return (float)Math.Sqrt(1f - u * u); }
            case EaseType.easeInOutCirc:
                return t < 0.5f
                    ? 0.5f * (1f - (float)Math.Sqrt(1f - 4f * t * t))
                    : 0.5f * ((float)Math.Sqrt(1f - (2f * t - 2f) * (2f * t - 2f)) + 1f);
            case EaseType.easeInBounce: return 1f - Bounce(1f - t);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInBack: { const float s = 1.70158f; return t * t * ((s + 1f) * t - s); }
            case EaseType.easeInOutBack:
            {
                const float s = 1.70158f * 1.525f;
                if (t < 0.5f)
                {
                    float u = 2f * t;
                    return 0.5f * (u * u * ((s + 1f) * u - s));
                }
                float w = 2f * t - 2f;
                return 0.5f * (w * w * ((s + 1f) * w + s) + 2f);
            }
            case EaseType.easeOutElastic:
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                return (float)Math.Pow(2, -10f * t) * (float)Math.Sin((t - 0.075f) * (2f * pi) / 0.3f) + 1f;
            case EaseType.easeInOutElastic:
            {
                if (t <= 0f) return 0f;
                if (t >= 1f) return 1f;
                const float p = 0.45f;
                float s = p / 4f;
                float u = 2f * t - 1f;
                if (u < 0f)
                {
                    return -0.5f * (float)Math.Pow(2, 10f * u) * (float)Math.Sin((u - s) * (2f * pi) / p);
                }
                return 0.5f * (float)Math.Pow(2, -10f * u) * (float)Math.Sin((u - s) * (2f * pi) / p) + 1f;
            }
        }
        return t;
    }

    private static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    // ---- per-frame helpers and paths ---------------------------------------------------------

    /// <summary>Moves current toward target by the share speed * deltaTime of what is left.</summary>
    public static float FloatUpdate(float currentValue, float targetValue, float speed)
    {
        float diff = targetValue - currentValue;
        return currentValue + diff * speed * Time.deltaTime;
    }

    /// <summary>Turns the object one frame's share (deltaTime / time) toward the Euler angles given, the short way round.</summary>
    public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
    {
        if (target == null)
        {
            return;
        }
        Transform tr = target.transform;
        float share = time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
        Vector3 current = tr.eulerAngles;
        tr.eulerAngles = new Vector3(
            current.x + ShortAngle(current.x, rotation.x) * share,
            current.y + ShortAngle(current.y, rotation.y) * share,
            current.z + ShortAngle(current.z, rotation.z) * share);
    }

    /// <summary>Adds an end point at each end of the path, so a curve through it can start and stop on its nodes.</summary>
    public static Vector3[] PathControlPointGenerator(Vector3[] path)
    {
        if (path == null || path.Length == 0)
        {
            return new Vector3[4];
        }
        if (path.Length == 1)
        {
            return new[] { path[0], path[0], path[0], path[0] };
        }
        Vector3[] points = new Vector3[path.Length + 2];
        Array.Copy(path, 0, points, 1, path.Length);
        points[0] = points[1] + (points[1] - points[2]);
        points[points.Length - 1] = points[points.Length - 2] + (points[points.Length - 2] - points[points.Length - 3]);
        // A closed path joins smoothly at its start.
        if (points[1] == points[points.Length - 2])
        {
            Vector3[] loop = new Vector3[points.Length];
            Array.Copy(points, loop, points.Length);
            loop[0] = loop[loop.Length - 3];
            loop[loop.Length - 1] = loop[2];
            points = loop;
        }
        return points;
    }

    /// <summary>Point at fraction t (0..1) of a Catmull-Rom curve through control points made by PathControlPointGenerator.</summary>
    public static Vector3 Interp(Vector3[] pts, float t)
    {
        int numSections = pts.Length - 3;
        if (numSections < 1)
        {
            return pts.Length > 0 ? pts[Math.Min(1, pts.Length - 1)] : Vector3.zero;
        }
        t = Mathf.Clamp01(t);
        int currPt = Math.Min((int)Math.Floor(t * numSections), numSections - 1);
        float u = t * numSections - currPt;
        Vector3 a = pts[currPt];
        Vector3 b = pts[currPt + 1];
        Vector3 c = pts[currPt + 2];
        Vector3 d = pts[currPt + 3];
        return new Vector3(CatmullRom(a.x, b.x, c.x, d.x, u), CatmullRom(a.y, b.y, c.y, d.y, u), CatmullRom(a.z, b.z, c.z, d.z, u));
    }

    private static float CatmullRom(float a, float b, float c, float d, float u)
    {
        return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u)
            + (2f * a - 5f * b + 4f * c - d) * (u * u)
            + (-a + c) * u
            + 2f * b);
    }

    public static Vector3 PointOnPath(Vector3[] path, float percent)
    {
        return Interp(PathControlPointGenerator(path), percent);
    }

    public static Vector3 PointOnPath(Transform[] path, float percent)
    {
        return PointOnPath(ToPoints(path), percent);
    }

    public static void PutOnPath(GameObject target, Vector3[] path, float percent)
    {
        target.transform.position = PointOnPath(path, percent);
    }

    public static void PutOnPath(GameObject target, Transform[] path, float percent)
    {
        target.transform.position = PointOnPath(path, percent);
    }
}
