// Stand-in for iTween's camera fade: CameraFadeAdd adds one full-screen fade layer and
// CameraFadeTo takes its alpha to an amount over a time. fadeAlpha tells how black the screen is.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
    static iTween fade;
    float alpha, from, to, duration, elapsed;

    public static float fadeAlpha => fade == null || fade.destroyed ? 0f : fade.alpha;

    public static void CameraFadeAdd()
    {
        if (fade == null || fade.destroyed) fade = new GameObject("iTween Camera Fade").AddComponent<iTween>();
    }

    public static void CameraFadeTo(float amount, float time)
    {
        fade.from = fade.alpha;
        fade.to = amount;
        fade.duration = time;
        fade.elapsed = 0f;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        alpha = from + (to - from) * (duration > 0f ? Math.Min(1f, elapsed / duration) : 1f);
    }
}
