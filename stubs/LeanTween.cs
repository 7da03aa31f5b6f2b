// Stand-in for the LeanTween tweening asset: rotateAround, scale, alpha and move, with ease (linear,
// easeOutElastic), ping-pong, from-value and delay. Tweens advance each frame in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only these two eases exist here; LeanTween itself offers many more, such as easeInQuad and
/// easeOutBounce.
/// </summary>
public enum LeanTweenType { linear, easeOutElastic }

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal float time, delay, passed;
    internal Action<Vector3> apply;
    LeanTweenType ease;
    bool pingPong;

    public LTDescr setEase(LeanTweenType easeType) { ease = easeType; return this; }
    public LTDescr setLoopPingPong() { pingPong = true; return this; }
    public LTDescr setFrom(float value) { from = new Vector3(value, 0, 0); return this; }
    public LTDescr setDelay(float seconds) { delay = seconds; return this; }

    /// <summary>Moves the tween on; false once it is over or its object is gone.</summary>
    internal bool Advance(float deltaTime)
    {
        if (!target) return false;
        passed += deltaTime;
        if (passed < delay) return true;
        float cycle = time > 0 ? (passed - delay) / time : 1f;
        float t = pingPong ? ((int)cycle % 2 == 0 ? cycle % 1 : 1 - cycle % 1) : Math.Min(cycle, 1f);
        if (ease == LeanTweenType.easeOutElastic && t > 0 && t < 1)
            t = (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
        apply(from + (to - from) * t);
        return pingPong || cycle < 1f;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static GameObject runner;

    class Runner : MonoBehaviour
    {
        void Update() => tweens.RemoveAll(tween => !tween.Advance(Time.deltaTime));
    }

    static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
    {
        if (!runner)
        {
            runner = new GameObject("LeanTween");
            runner.AddComponent<Runner>();
            DontDestroyOnLoad(runner);
        }
        LTDescr tween = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        Transform transform = gameObject.transform;
        Vector3 start = transform.rotation.eulerAngles;
        // The Euler angles are interpolated and written whole, so for an axis with more than one
        // nonzero part the path differs from LeanTween's, which turns the object about the axis
        // itself.
        return Add(gameObject, start, start + axis * add, time, v => transform.rotation = new Quaternion { eulerAngles = v });
    }

    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time) =>
        Add(rectTransform.gameObject, rectTransform.localScale, to, time, v => rectTransform.localScale = v);

    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        Graphic graphic = rectTransform.GetComponent<Graphic>();
        return Add(rectTransform.gameObject, new Vector3(graphic.color.a, 0, 0), new Vector3(to, 0, 0), time, v => graphic.color.a = v.x);
    }

    public static LTDescr move(RectTransform rectTransform, Vector3 to, float time) =>
        Add(rectTransform.gameObject, rectTransform.position, to, time, v => rectTransform.position = v);
}
