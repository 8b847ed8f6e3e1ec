// Stand-in for the iTween asset: each tween is a component that moves, turns or scales its object
// linearly over its time, frame by frame; a new tween of the same kind replaces the running one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    string kind;
    Vector3 from, to;
    float time, elapsed;
    bool isLocal;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        bool isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
        Launch(target, "move", isLocal ? target.transform.localPosition : target.transform.position, args, isLocal);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, "move", target.transform.position, position, time, false);
    }

    public static void RotateTo(GameObject target, Vector3 rotation, float time)
    {
        Launch(target, "rotate", target.transform.rotation.eulerAngles, rotation, time, false);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "scale", target.transform.localScale, args, false);
    }

    static void Launch(GameObject target, string kind, Vector3 from, Hashtable args, bool isLocal)
    {
        // Only x, y, z, time and islocal are read; other keys such as easetype or oncomplete are
        // ignored, though iTween itself uses them.
        Vector3 to = new Vector3(Value(args, "x", from.x), Value(args, "y", from.y), Value(args, "z", from.z));
        Launch(target, kind, from, to, Value(args, "time", 1f), isLocal);
    }

    static float Value(Hashtable args, string key, float current)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : current;
    }

    static void Launch(GameObject target, string kind, Vector3 from, Vector3 to, float time, bool isLocal)
    {
        foreach (iTween running in target.GetComponents<iTween>())
        {
            if (running.kind == kind)
            {
                running.kind = null;
                Destroy(running);
            }
        }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.from = from;
        tween.to = to;
        tween.time = time;
        tween.elapsed = 0f;
        tween.isLocal = isLocal;
    }

    void Update()
    {
        if (kind == null)
            return;
        elapsed += Time.deltaTime;
        // Progress is linear here; iTween's default ease is easeOutExpo.
        float done = elapsed >= time - PlayerLoop.timeTolerance ? 1f : elapsed / time;
        Vector3 value = from + (to - from) * done;
        if (kind == "rotate")
            transform.rotation = Quaternion.Euler(value);
        else if (kind == "scale")
            transform.localScale = value;
        else if (isLocal)
            transform.localPosition = value;
        else
            transform.position = value;
        if (done == 1f)
            Destroy(this);
    }
}
