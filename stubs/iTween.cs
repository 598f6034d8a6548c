// Stand-in for the iTween tween library: each tween's end state is applied at once, so a pop-in
// (ScaleFrom) or a punch ends where it began.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// An odd trailing argument is silently dropped here; iTween's own Hash logs an error and returns
/// null.
/// </summary>
public class iTween
{
    public enum EaseType { linear, easeOutBack }

    public enum LoopType { loop, pingPong }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleFrom(GameObject target, Hashtable args) { }

    public static void ScaleTo(GameObject target, Hashtable args) { target.transform.localScale = (Vector3)args["scale"]; }

    public static void PunchScale(GameObject target, Hashtable args) { }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        bool local = args.ContainsKey("islocal") && (bool)args["islocal"];
        Vector3 angles = local ? target.transform.localEulerAngles : target.transform.eulerAngles;
        if (args.ContainsKey("x")) angles.x = Convert.ToSingle(args["x"]);
        if (args.ContainsKey("y")) angles.y = Convert.ToSingle(args["y"]);
        if (args.ContainsKey("z")) angles.z = Convert.ToSingle(args["z"]);
        if (local) target.transform.localEulerAngles = angles; else target.transform.eulerAngles = angles;
    }

    public static void Stop(GameObject target) { }
}
