// Replacement for the LeanTween plug-in: written from the game's calls, with only the members they use.
// Real tweens: each moves its value from where it is to the target over the time, advanced every frame
// by the Update of one hidden object kept across scenes, and ends exactly on the target.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutQuad, easeInQuad, easeOutBounce }

public class LTDescr
{
    internal GameObject target;
    internal float time, elapsed;
    internal Action<float> apply;
    internal LeanTweenType ease = LeanTweenType.linear;
    internal bool unscaled;

    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setIgnoreTimeScale(bool ignore) { unscaled = ignore; return this; }

    // Advances by one frame; false once the tween has reached its end.
    internal bool Step()
    {
        elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = time <= 0 ? 1 : Mathf.Clamp01(elapsed / time);
        apply(Ease(t));
        return t < 1;
    }

    float Ease(float t)
    {
        switch (ease)
        {
            case LeanTweenType.easeOutQuad: return 1 - (1 - t) * (1 - t);
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutBounce:
                const float n = 7.5625f, d = 2.75f;
                if (t < 1 / d) return n * t * t;
                if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
                if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
                t -= 2.625f / d;
                return n * t * t + 0.984375f;
            default: return t;
        }
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    void Update()
    {
        foreach (var tween in tweens.ToArray())
            if (tween.target == null || !tween.Step()) tweens.Remove(tween);
    }

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        if (runner == null)
        {
            tweens.Clear();
            runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
            DontDestroyOnLoad(runner.gameObject);
        }
        var tween = new LTDescr { target = target, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    static LTDescr Vector(GameObject go, Vector3 from, Vector3 to, float time, Action<Vector3> set) =>
        Add(go, time, t => set(t >= 1 ? to : from + (to - from) * t));

    public static LTDescr scale(GameObject go, Vector3 to, float time) =>
        Vector(go, go.transform.localScale, to, time, v => go.transform.localScale = v);

    public static LTDescr moveLocal(GameObject go, Vector3 to, float time) =>
        Vector(go, go.transform.localPosition, to, time, v => go.transform.localPosition = v);

    /// <summary>
    /// This stub moves the whole local position toward the x and z it read when called, so any
    /// change to x or z during the tween is undone each frame; LeanTween itself tweens only the y
    /// coordinate.
    /// </summary>
    public static LTDescr moveLocalY(GameObject go, float to, float time)
    {
        var p = go.transform.localPosition;
        return moveLocal(go, new Vector3(p.x, to, p.z), time);
    }

    public static LTDescr rotateLocal(GameObject go, Vector3 to, float time) =>
        Vector(go, go.transform.localEulerAngles, to, time, v => go.transform.localEulerAngles = v);

    public static LTDescr rotateY(GameObject go, float to, float time)
    {
        var a = go.transform.localEulerAngles;
        return rotateLocal(go, new Vector3(a.x, to, a.z), time);
    }

    public static LTDescr value(GameObject go, Action<float> callback, float from, float to, float time) =>
        Add(go, time, t => callback(t >= 1 ? to : from + (to - from) * t));

    public static void cancel(GameObject go) => tweens.RemoveAll(t => t.target == go);

    public static bool isTweening(GameObject go) => tweens.Exists(t => t.target == go);
}
