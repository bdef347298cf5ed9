// Stand-in for the GoKit tween plug-in: Go.to tweens a transform's scale or local position over some
// seconds along an ease; the tweens advance in the frame loop by Time.deltaTime.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GoEaseType { Linear, QuadOut, QuadInOut, BackInOut }

public class GoTweenConfig
{
    internal Vector3? skala, pozycja;
    internal bool wzgledna;
    internal Action<GoTween> koniec;

    public GoTweenConfig scale(float endValue, bool isRelative) { return scale(new Vector3(endValue, endValue, endValue), isRelative); }
    public GoTweenConfig scale(Vector3 endValue, bool isRelative = false) { skala = endValue; wzgledna = isRelative; return this; }
    /// <summary>
    /// This sets the same relative flag that scale sets, and Go.to tweens the scale whenever one is
    /// set. So a config with both tweens only the scale here, while GoKit tweens every property in
    /// a config.
    /// </summary>
    public GoTweenConfig localPosition(Vector3 endValue, bool isRelative) { pozycja = endValue; wzgledna = isRelative; return this; }
    public GoTweenConfig onComplete(Action<GoTween> onComplete) { koniec = onComplete; return this; }
}

public class GoTween
{
    internal Transform cel;
    internal float czas, uplynelo;
    internal GoEaseType ease;
    internal GoTweenConfig config;
    internal Vector3 od, doo;
    internal bool zniszczony;

    /// <summary>Stops it where it is, without its onComplete.</summary>
    public void destroy() { zniszczony = true; }

    internal static float Krzywa(GoEaseType e, float t)
    {
        switch (e)
        {
            case GoEaseType.QuadOut: return -t * (t - 2);
            case GoEaseType.QuadInOut: return t < 0.5f ? 2 * t * t : -2 * t * t + 4 * t - 1;
            case GoEaseType.BackInOut:
                const float s = 1.70158f * 1.525f;
                if (t < 0.5f) { float u = 2 * t; return u * u * ((s + 1) * u - s) / 2; }
                float v = 2 * t - 2;
                return (v * v * ((s + 1) * v + s) + 2) / 2;
            default: return t;
        }
    }

    /// <summary>Advances it; true once it has ended.</summary>
    internal bool Krok(float dt)
    {
        if (zniszczony || cel == null) return true;
        uplynelo = Math.Min(czas, uplynelo + dt);
        float k = czas > 0 ? Krzywa(ease, uplynelo / czas) : 1;
        Vector3 v = od + (doo - od) * k;
        if (config.skala.HasValue) cel.localScale = v; else cel.localPosition = v;
        if (uplynelo < czas) return false;
        if (config.koniec != null) config.koniec(this);
        return true;
    }
}

public class Go : MonoBehaviour
{
    static Go runner;
    readonly List<GoTween> tweeny = new List<GoTween>();
    /// <summary>The ease of the tweens made from now on.</summary>
    public static GoEaseType defaultEaseType = GoEaseType.Linear;

    public static GoTween to(Transform target, float duration, GoTweenConfig config)
    {
        if (runner == null) runner = new GameObject("GoKit").AddComponent<Go>();
        Vector3 start = config.skala.HasValue ? target.localScale : target.localPosition;
        Vector3 koniec = config.skala.HasValue ? config.skala.Value : config.pozycja.Value;
        GoTween t = new GoTween { cel = target, czas = duration, ease = defaultEaseType, config = config, od = start, doo = config.wzgledna ? start + koniec : koniec };
        runner.tweeny.Add(t);
        return t;
    }

    void Update()
    {
        foreach (GoTween t in tweeny.ToArray())
            if (t.Krok(Time.deltaTime)) tweeny.Remove(t);
    }
}
