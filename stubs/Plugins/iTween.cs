// Stand-in for the iTween tweening library: only MoveBy, ScaleTo and ColorTo, interpolated frame by frame.
using UnityEngine;

public class iTween : MonoBehaviour
{
    enum Kind { Move, Scale, Color }

    Kind kind;
    float time, elapsed;
    Vector3 amount, fromScale, toScale;
    Color fromColor, toColor;

    public static void MoveBy(GameObject target, Vector3 amount, float time)
    {
        iTween t = Add(target, Kind.Move, time);
        t.amount = amount;
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        iTween t = Add(target, Kind.Scale, time);
        t.fromScale = target.transform.localScale;
        t.toScale = scale;
    }

    public static void ColorTo(GameObject target, Color color, float time)
    {
        iTween t = Add(target, Kind.Color, time);
        if (t.renderer != null) t.fromColor = t.renderer.material.color;
        t.toColor = color;
    }

    static iTween Add(GameObject target, Kind kind, float time)
    {
        iTween t = target.AddComponent<iTween>();
        t.kind = kind;
        t.time = time;
        return t;
    }

    void Update()
    {
        // Progress is linear in elapsed time in this stub, unlike iTween, whose default ease type
        // is easeOutExpo.
        float before = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        elapsed += Time.deltaTime;
        float now = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        switch (kind)
        {
            case Kind.Move:
                transform.position += amount * (now - before);
                break;
            case Kind.Scale:
                transform.localScale = Vector3.Lerp(fromScale, toScale, now);
                break;
            case Kind.Color:
                if (renderer != null) renderer.material.color = Color.Lerp(fromColor, toColor, now);
                break;
        }
        if (now >= 1f) Destroy(this);
    }
}
