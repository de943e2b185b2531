// Stand-in for the Vuforia AR runtime: only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

public interface ITrackableEventHandler
{
    void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
    public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

    private Status mStatus = Status.UNKNOWN;
    private readonly List<ITrackableEventHandler> mHandlers = new List<ITrackableEventHandler>();

    /// <summary>
    /// Gives the GameObject's name, whereas Vuforia returns the trackable name stored on the
    /// behaviour, which need not equal it.
    /// </summary>
    public string TrackableName { get { return gameObject.name; } }

    public void RegisterTrackableEventHandler(ITrackableEventHandler handler)
    {
        mHandlers.Add(handler);
    }

    // For the host: changes the status and tells every registered handler.
    public void SetStatus(Status newStatus)
    {
        Status previous = mStatus;
        mStatus = newStatus;
        foreach (ITrackableEventHandler handler in mHandlers.ToArray())
            handler.OnTrackableStateChanged(previous, newStatus);
    }
}

public abstract class BGRenderingAbstractBehaviour : MonoBehaviour {}
public abstract class CloudRecoAbstractBehaviour : MonoBehaviour {}
public abstract class CylinderTargetAbstractBehaviour : TrackableBehaviour {}
public abstract class DataSetLoadAbstractBehaviour : MonoBehaviour {}
public abstract class ImageTargetAbstractBehaviour : TrackableBehaviour {}
public abstract class KeepAliveAbstractBehaviour : MonoBehaviour {}
public abstract class MarkerAbstractBehaviour : TrackableBehaviour {}
public abstract class MaskOutAbstractBehaviour : MonoBehaviour { public Material maskMaterial; }
public abstract class MultiTargetAbstractBehaviour : TrackableBehaviour {}
public abstract class QCARAbstractBehaviour : MonoBehaviour {}
public abstract class SetBGCameraLayerAbstractBehaviour : MonoBehaviour {}
public abstract class TextRecoAbstractBehaviour : MonoBehaviour {}
public abstract class TurnOffAbstractBehaviour : MonoBehaviour {}
public abstract class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour {}
public abstract class VirtualButtonAbstractBehaviour : MonoBehaviour {}
public abstract class WebCamAbstractBehaviour : MonoBehaviour {}
public abstract class WordAbstractBehaviour : TrackableBehaviour {}

public interface IBehaviourComponentFactory
{
    MaskOutAbstractBehaviour AddMaskOutBehaviour(GameObject gameObject);
    VirtualButtonAbstractBehaviour AddVirtualButtonBehaviour(GameObject gameObject);
    TurnOffAbstractBehaviour AddTurnOffBehaviour(GameObject gameObject);
    ImageTargetAbstractBehaviour AddImageTargetBehaviour(GameObject gameObject);
    MarkerAbstractBehaviour AddMarkerBehaviour(GameObject gameObject);
    MultiTargetAbstractBehaviour AddMultiTargetBehaviour(GameObject gameObject);
    CylinderTargetAbstractBehaviour AddCylinderTargetBehaviour(GameObject gameObject);
    WordAbstractBehaviour AddWordBehaviour(GameObject gameObject);
}

public static class BehaviourComponentFactory
{
    public static IBehaviourComponentFactory Instance { get; set; }
}

public static class QCARRuntimeUtilities
{
    // True while the AR runtime runs; the stand-in always runs.
    public static bool IsQCAREnabled() { return true; }
}
