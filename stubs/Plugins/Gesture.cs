// Stand-in for the touch gesture plugin: only the members the game's scripts call, plus the calls the host raises them with.
using System;
using UnityEngine;

public class DragInfo
{
    public Vector2 pos;
    public DragInfo(Vector2 pos) { this.pos = pos; }
}

public static class Gesture
{
    public static event Action<Vector2> onTouchE;
    public static event Action<Vector2> onMouse1E;
    public static event Action<DragInfo> onDraggingE;
    public static event Action<Vector2> onDraggingEndE;

    public static void Dragging(DragInfo info) { if (onDraggingE != null) onDraggingE(info); }
    public static void DraggingEnd(Vector2 pos) { if (onDraggingEndE != null) onDraggingEndE(pos); }
}
