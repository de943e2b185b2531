// Stand-in for the plugin sample's result logger: only logObject.
using UnityEngine;

public static class ResultLogger
{
    public static void logObject(object result) { Debug.Log(result); }
}
