using UnityEngine;


/// <summary>
/// This component will turn off the renderer of either the game object it belongs to, or a child object.
/// The component will turn off the renderer at the very start of the scene
/// </summary>
public class TurnOffBehaviour : TurnOffAbstractBehaviour
{
	/// <summary>
	/// Removing both the renderer and the mesh filter leaves no visible geometry. This happens only
	/// when the QCAR runtime is enabled.
	/// </summary>
	void Awake()
	{
		if (QCARRuntimeUtilities.IsQCAREnabled())
		{			
            //By default, Unity will render a box for the Buildings3D placeholder.
			// Destroy both the mesh filter and the mesh renderer.
			MeshRenderer registeredMeshRenderer = GetComponent<MeshRenderer>();
			Destroy(registeredMeshRenderer);
			
			MeshFilter meshFilterComponent = GetComponent<MeshFilter>();
			Destroy(meshFilterComponent);
		}	
	}
}
