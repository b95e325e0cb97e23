// Stand-in for the NGUI widget kit: the widgets, tweens and helpers that the scripts call. There
// is no art here: a sprite is a blank placeholder that keeps its size.
using System.Linq;
using AnimationOrTween;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
    public Color color = new Color(1, 1, 1, 1);
}

public class UISprite : MonoBehaviour
{
    public string spriteName;

    /// <summary>Resizes the widget to its sprite's size; a blank placeholder keeps the size it has.</summary>
    public void MakePixelPerfect() { }
}

public class UIPanel : MonoBehaviour
{
    public int depth;
}

/// <summary>A bar of barLength pixels; the value, clamped to 0..1, places the thumb along it.</summary>
public class UISlider : MonoBehaviour
{
    public Transform thumb;
    public float barLength = 400;
    float mValue;

    public float value
    {
        get { return mValue; }
        set
        {
            mValue = Mathf.Clamp01(value);
            Vector3 p = thumb.localPosition;
            thumb.localPosition = new Vector3((mValue - 0.5f) * barLength, p.y, p.z);
        }
    }
}

/// <summary>Plays from 'from' to 'to' over duration seconds in its direction; it stops at the end.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    public Direction direction = Direction.Forward;
    float factor;

    protected abstract void Sample(float f);

    protected void Update()
    {
        factor = Mathf.Clamp01(factor + (int)direction * Time.deltaTime / duration);
        Sample(factor);
        if (factor == (direction == Direction.Forward ? 1 : 0)) enabled = false;
    }

    public void PlayForward() { direction = Direction.Forward; enabled = true; }
    public void PlayReverse() { direction = Direction.Reverse; enabled = true; }

    /// <summary>Puts the tween at the start of its current direction.</summary>
    public void ResetToBeginning()
    {
        factor = direction == Direction.Reverse ? 1 : 0;
        Sample(factor);
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
    public Vector3 from = new Vector3(1, 1, 1), to = new Vector3(1, 1, 1);

    protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public static class NGUITools
{
    /// <summary>Instantiates the prefab under the parent, at the parent's origin.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3();
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = new Vector3(1, 1, 1);
        return go;
    }
}

/// <summary>NGUI's on-screen log: a line is printed when it differs from the last one.</summary>
public static class NGUIDebug
{
    static string last;

    public static void Log(params object[] objs)
    {
        string line = string.Join(", ", objs.Select(o => o.ToString()).ToArray());
        if (line != last) Debug.Log(line);
        last = line;
    }
}

public static class Localization
{
    /// <summary>The name of the language table in use, such as "Values_en".</summary>
    public static string language { get; set; }
}
