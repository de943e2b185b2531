/*
 * In Awake, when QCAR is enabled at runtime, removes this object's MeshRenderer and destroys its
 * child named Text, if that child exists.
 */
using UnityEngine;


public class TurnOffWordBehaviour : MonoBehaviour
{
    #region UNITY_MONOBEHAVIOUR_METHODS

    void Awake()
    {
        if (QCARRuntimeUtilities.IsQCAREnabled())
        {
            // Turn off background mesh and mesh filter.
            MeshRenderer registeredMeshRenderer = GetComponent<MeshRenderer>();
            Destroy(registeredMeshRenderer);
            
            // FindChild matches by name among direct children only.
            Transform textMesh = transform.FindChild("Text");
            if (textMesh != null)
            {   // Destroy TextMesh.
                Destroy(textMesh.gameObject);
            }   
       }
    }

    #endregion // UNITY_MONOBEHAVIOUR_METHODS
}
