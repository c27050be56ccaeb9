// Stand-in for iTween and iTweenPath: a small working replacement written from the scripts' calls.
// A tween is a component on its object that moves, scales or turns it over simulated time, linearly
// whatever the ease type; keys are read case-blind.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each launch call adds one iTween component that its own Update drives until Finish removes it;
/// unlike iTween, the delay and oncomplete arguments are never read, so a tween starts at once and
/// sends no completion message.
/// </summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeInOutBounce, easeInOutBack, easeOutElastic, easeInExpo, easeOutBounce, easeInBounce }
    public enum LoopType { none, loop, pingPong }

    string kind;
    Vector3[] points;
    Vector3 shake;
    float time, elapsed;
    LoopType loopType;
    bool isLocal, paused;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[((string)args[i]).ToLower()] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

    public static void Pause(GameObject target) { foreach (iTween t in Tweens(target)) t.paused = true; }
    public static void Resume(GameObject target) { foreach (iTween t in Tweens(target)) t.paused = false; }
    public static void Stop(GameObject target) { foreach (iTween t in Tweens(target)) t.Finish(); }

    static iTween[] Tweens(GameObject target) => target.components.OfType<iTween>().ToArray();

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in Tweens(target).Where(t => t.kind == kind)) old.Finish();
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.isLocal = args["islocal"] is bool b && b;
        object loop = args["looptype"];
        tween.loopType = loop is LoopType l ? l : loop as string == "loop" ? LoopType.loop : loop as string == "pingpong" ? LoopType.pingPong : LoopType.none;
        Vector3 from = tween.Current();
        Vector3 to = from;
        object whole = args[kind == "move" ? "position" : kind == "scale" ? "scale" : "rotation"];
        if (whole is Vector3 v3) to = v3;
        if (whole is Vector2 v2) to = new Vector3(v2.x, v2.y, from.z);
        if (args["x"] != null) to.x = Convert.ToSingle(args["x"]);
        if (args["y"] != null) to.y = Convert.ToSingle(args["y"]);
        if (args["z"] != null) to.z = Convert.ToSingle(args["z"]);
        if (kind == "shake") { tween.shake = to - from; to = from; }
        tween.points = args["path"] is Vector3[] path ? new[] { from }.Concat(path).ToArray() : new[] { from, to };
        tween.time = args["speed"] != null ? tween.Length() / Convert.ToSingle(args["speed"]) : args["time"] != null ? Convert.ToSingle(args["time"]) : 1f;
    }

    /// <summary>
    /// Rotation always reads and writes local Euler angles, ignoring islocal, where iTween's
    /// RotateTo works in world space unless islocal is true.
    /// </summary>
    Vector3 Current() => kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localEulerAngles : isLocal ? transform.localPosition : transform.position;

    float Length()
    {
        float length = 0;
        for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
        return length;
    }

    Vector3 At(float t)
    {
        float left = Length() * t;
        for (int i = 1; i < points.Length; i++)
        {
            float step = Vector3.Distance(points[i - 1], points[i]);
            if (left <= step && step > 0) return Vector3.Lerp(points[i - 1], points[i], left / step);
            left -= step;
        }
        return points[points.Length - 1];
    }

    void Apply(Vector3 value)
    {
        if (kind == "scale") transform.localScale = value;
        else if (kind == "rotate") transform.localEulerAngles = value;
        else if (isLocal) transform.localPosition = value;
        else transform.position = value;
    }

    void Update()
    {
        if (paused) return;
        elapsed += Time.deltaTime;
        float t = time > 0 ? elapsed / time : 1;
        if (loopType == LoopType.none && t >= 1) { Finish(); return; }
        if (loopType == LoopType.loop) t = t % 1;
        if (loopType == LoopType.pingPong) t = t % 2 > 1 ? 2 - t % 2 : t % 2;
        // The shake keeps its full amount every frame until it ends, where iTween's ShakePosition
        // lessens it over the time.
        if (kind == "shake") Apply(points[0] + Vector3.Scale(shake, new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))));
        else Apply(At(t));
    }

    // Ends the tween where it stands; a finished move, scale or turn is left at its end, a shake puts
    // the object back.
    void Finish()
    {
        if (kind == "shake") Apply(points[0]);
        else if (elapsed >= time && loopType == LoopType.none) Apply(At(1));
        Destroy(this);
    }
}

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();
    static List<iTweenPath> paths = new List<iTweenPath>();

    void Awake() { paths.Add(this); }

    public static Vector3[] GetPath(string requestedName)
    {
        paths.RemoveAll(p => !p);
        return paths.FirstOrDefault(p => p.pathName == requestedName)?.nodes.ToArray();
    }
}
