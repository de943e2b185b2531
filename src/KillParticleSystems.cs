using UnityEngine;

/// <summary>
/// Removes temporary effects tagged "FxTemporaire", for example before a level is replaced.
/// </summary>
public class KillParticleSystems : MonoBehaviour {
	
	GameObject [] particles;
	
	/// <summary>
	/// The instance is looked up lazily and cached. It is not created if the scene has none.
	/// </summary>
	private static KillParticleSystems instance;
	
	//Singleton
	private KillParticleSystems(){}
	//provide a global access point if this class hasn't any instance already
	//Not thread-safe!!!
	
	public static KillParticleSystems Instance{
		get{
			if(instance==null){
				// FindObjectOfType returns null when no instance exists, so callers must handle
				// null. Once the cached object is destroyed, Unity's null check makes the next
				// access search again.
				instance= FindObjectOfType(typeof(KillParticleSystems)) as KillParticleSystems;

			}
			return instance;
		}
	}
	
	public void KillAllParticleSystems(){
		// Untagged or differently tagged effects survive. An empty result just destroys nothing.
		particles = GameObject.FindGameObjectsWithTag ("FxTemporaire");
		Debug.Log ("Found " + particles.Length + " particles in scene");
		foreach (GameObject temporaryParticle in particles) {
			
			Debug.Log("Destroying: " +temporaryParticle.name);
			// Destroy is deferred to the end of the frame, so the objects are still findable for
			// the rest of this frame.
			Destroy(temporaryParticle);
	
		}
	}
}
