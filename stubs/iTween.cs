// Replacement of the iTween tween library, written from the scripts' calls: MoveTo, RotateTo and
// ScaleTo, Hash, EaseType and LoopType. A tween is a script on the object it moves, so the engine
// plays it frame by frame and it ends with its object.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeInSine,
        easeInOutBounce
    }

    public enum LoopType
    {
        loop
    }

    string kind;
    Hashtable args;
    float played;
    float time;
    bool running;
    Vector3 from, to;

    /// <summary>
    /// Pairs of key and value; keys are read whatever their case.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "move", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "rotate", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", args);
    }

    /// <summary>
    /// A new tween of the same kind replaces the one running on the object.
    /// </summary>
    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList())
        {
            Destroy(running);
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    float Number(string key, float otherwise)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
    }

    bool IsLocal
    {
        get { return args.ContainsKey("isLocal") && (bool)args["isLocal"]; }
    }

    /// <summary>
    /// The current value; a turn is taken as signed angles (-180..180), so that a gate at 270
    /// goes back to 0 through 90 degrees and a rotor from 0 turns the whole way to 1080.
    /// </summary>
    Vector3 Current()
    {
        if (kind == "move")
        {
            return IsLocal ? transform.localPosition : transform.position;
        }
        if (kind == "scale")
        {
            return transform.localScale;
        }
        Vector3 euler = IsLocal ? transform.localRotation.eulerAngles : transform.eulerAngles;
        return new Vector3(Signed(euler.x), Signed(euler.y), Signed(euler.z));
    }

    static float Signed(float angle)
    {
        return angle > 180f ? angle - 360f : angle;
    }

    void Apply(Vector3 value)
    {
        if (kind == "move" && IsLocal)
        {
            transform.localPosition = value;
        }
        else if (kind == "move")
        {
            transform.position = value;
        }
        else if (kind == "scale")
        {
            transform.localScale = value;
        }
        else if (IsLocal)
        {
            transform.localRotation = Quaternion.Euler(value);
        }
        else
        {
            transform.eulerAngles = value;
        }
    }

    void Update()
    {
        played += Time.deltaTime;
        float delay = Number("delay", 0f);
        if (played < delay)
        {
            return;
        }
        if (!running)
        {
            running = true;
            from = Current();
            to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
            time = args.ContainsKey("speed") ? Vector3.Distance(from, to) / Number("speed", 1f) : Number("time", 1f);
        }
        float t = time > 0f ? Math.Min((played - delay) / time, 1f) : 1f;
        Apply(from + (to - from) * Ease(t));
        if (t < 1f)
        {
            return;
        }
        if (args.ContainsKey("loopType"))
        {
            played -= time;
            return;
        }
        Destroy(this);
        if (args.ContainsKey("oncomplete"))
        {
            GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
            target.SendMessage((string)args["oncomplete"]);
        }
    }

    float Ease(float t)
    {
        EaseType ease = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
        if (ease == EaseType.easeInSine)
        {
            return 1f - MathF.Cos(t * MathF.PI / 2f);
        }
        if (ease == EaseType.easeInOutBounce)
        {
            return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
        }
        return t;
    }

    /// <summary>
    /// The bounce out of 0 into 1: four falling arcs, each lower than the last.
    /// </summary>
    static float Bounce(float t)
    {
        const float n = 7.5625f, d = 2.75f;
        if (t < 1f / d)
        {
            return n * t * t;
        }
        if (t < 2f / d)
        {
            t -= 1.5f / d;
            return n * t * t + 0.75f;
        }
        if (t < 2.5f / d)
        {
            t -= 2.25f / d;
            return n * t * t + 0.9375f;
        }
        t -= 2.625f / d;
        return n * t * t + 0.984375f;
    }
}
