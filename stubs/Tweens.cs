// Stand-in for the tween components (TweenPosition, TweenScale, TweenRotation): each moves its
// value from "from" to "to" over "duration" seconds of unscaled time while enabled, and switches
// itself off at the end. Its end event is fired by the host ("press"), as the scene wires it.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1f;
    float factor;
    int direction = 1;

    void Update()
    {
        factor = Mathf.Clamp01(factor + direction * Time.unscaledDeltaTime / duration);
        Sample(Vector3.Lerp(from, to, factor));
        if ((direction > 0 && factor >= 1f) || (direction < 0 && factor <= 0f)) enabled = false;
    }

    protected abstract void Sample(Vector3 value);

    public void PlayForward()
    {
        direction = 1;
        enabled = true;
    }

    public void PlayReverse()
    {
        direction = -1;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = direction > 0 ? 0f : 1f;
        Sample(Vector3.Lerp(from, to, factor));
    }

    public void ResetAndPlay()
    {
        direction = 1;
        ResetToBeginning();
        enabled = true;
    }
}

public class TweenPosition : UITweener
{
    protected override void Sample(Vector3 value)
    {
        transform.localPosition = value;
    }
}

public class TweenScale : UITweener
{
    protected override void Sample(Vector3 value)
    {
        transform.localScale = value;
    }
}

public class TweenRotation : UITweener
{
    protected override void Sample(Vector3 value)
    {
        transform.localRotation = Quaternion.Euler(value);
    }
}

/// <summary>Stand-in for the drag component: a tool can be dragged only while it has one, enabled.</summary>
public class UIDragObject : MonoBehaviour
{
}
