/*
 * Shows or hides a tracked target's child renderers and colliders as its tracking status changes.
 * In Level7, Level8 and Level9 it shows only the characters that the countdown timer marks active.
 * Start registers this handler with the TrackableBehaviour on the same object and hides
 * everything. On the first LateUpdate it reads the loaded level name from the GUI object and, for
 * those three levels only, caches the CountdownTimer. Status callbacks route to OnTrackingFound or
 * OnTrackingLost, which also toggle the renderer of the object tagged Slingshot.
 */
using UnityEngine;

/// <summary>
/// A custom handler that implements the ITrackableEventHandler interface.
/// </summary>
public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
	#region PRIVATE_MEMBER_VARIABLES
	
	private TrackableBehaviour mTrackableBehaviour;
	private StandardGUI sGUI;
	/// <summary>
	/// Stays null outside Level7 to Level9; OnTrackingFound treats null as "no per-character
	/// filtering".
	/// </summary>
	private CountdownTimer timer;
	/// <summary>
	/// True from a found event until the next lost event.
	/// </summary>
	public bool showFound = false;
	/// <summary>
	/// Makes the LateUpdate lookup run once, whether or not the lookups succeed.
	/// </summary>
	private bool checkedForSGUI = false;
	/// <summary>
	/// Name of the root object of the loaded level, compared against "Level7", "Level8" and
	/// "Level9".
	/// </summary>
	private string currentLevel;

		
	#endregion // PRIVATE_MEMBER_VARIABLES



	#region UNTIY_MONOBEHAVIOUR_METHODS
	
	void Start()
	{
		mTrackableBehaviour = GetComponent<TrackableBehaviour>();
		if (mTrackableBehaviour)
		{
			mTrackableBehaviour.RegisterTrackableEventHandler(this);
		}

		// Hides all child renderers, colliders and the slingshot, so nothing is shown until a
		// found status arrives.
		OnTrackingLost();
	}

    void LateUpdate()
    {
        if (!checkedForSGUI)
        {
            Debug.Log("Checking for sGUI in LateUpdate of DefaultTrackableEventHandler");
            sGUI = GameObject.Find("GUI").GetComponent<StandardGUI>();

            if (sGUI != null)
            {
                // If no StandardGUI is found, currentLevel stays null, and the timer lookup below
                // is skipped.
                currentLevel = sGUI.currentlyLoadedLevelRoot.name.ToString();

            }

            if (currentLevel == "Level7" || currentLevel == "Level8" || currentLevel == "Level9")
            {
                timer = GameObject.Find("ARCameraWithTimer").GetComponent<CountdownTimer>();

                if (timer != null)
                {
                    Debug.Log(timer);
                }
            }

            checkedForSGUI = true;
        }
    }

	#endregion // UNTIY_MONOBEHAVIOUR_METHODS



	#region PUBLIC_METHODS

	/// <summary>
	/// Implementation of the ITrackableEventHandler function called when the
	/// tracking state changes.
	/// </summary>
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		// DETECTED, TRACKED and EXTENDED_TRACKED count as found; every other status hides the
		// content.
		if (newStatus == TrackableBehaviour.Status.DETECTED ||
			newStatus == TrackableBehaviour.Status.TRACKED ||
			newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
		{
			OnTrackingFound();
		}
		else
		{
			OnTrackingLost();
		}
	}

	#endregion // PUBLIC_METHODS



	#region PRIVATE_METHODS
	
	private void OnTrackingFound()
	{
		showFound = true;
		// The true argument includes components on inactive children.
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

		// Enable rendering:
		foreach (Renderer component in rendererComponents)
		{
			Debug.Log("Component name: " + component.name.ToString());
			// With no timer, every renderer is enabled without filtering.
			if (timer != null)
			{
				string thisLevel = timer.thisLevel;
				Debug.Log("THE LEVEL: " + thisLevel);

				// Levels 7 and 8 pair characters with flags. For example, charTwoActive shows both
				// The Gossip and The HR Rep. A shown character jumps to the next renderer via
				// continue. An unshown one falls through and is disabled, unless it is Environment
				// or Furniture.
				if (currentLevel != "Level9")
				{
					Debug.Log("LEVEL 7 or 8!!! Timer is not NULL, checking components");
					//character debug checks for levels 7 and 8
					if (component.name.ToString() == "The Manager" || component.name.ToString() == "The Geek")
					{
						if (timer.charOneActive)
						{
							Debug.Log(component.name.ToString() + " is active and charOne is active in timer, enabling their renderer");
							component.enabled = true;
							continue;
						}
					}
					if (component.name.ToString() == "The Gossip" || component.name.ToString() == "The HR Rep")
					{
						if (timer.charTwoActive)
						{
							Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
							component.enabled = true;
							continue;
						}
					}
					if (component.name.ToString() == "The Slacker" || component.name.ToString() == "The CEO")
					{
						if (timer.charThreeActive)
						{
							Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
							component.enabled = true;
							continue;
						}
					}

					if (component.name.ToString() == "Environment" || component.name.ToString() == "Furniture")
					{
						component.enabled = true;
					}
					else
					{
						Debug.Log("THE ELSE CASE!");
						component.enabled = false;
					}
				}
				else
				{
					// Level 9 maps six flags one-to-one (charFourActive to The Geek, and so on).
					// Only Environment stays on unconditionally, so Furniture is hidden here.
					Debug.Log("LEVEL 9!!! Timer is not NULL, checking components");
					//character debug checks for level 9
					if (component.name.ToString() == "The Manager" && timer.charOneActive)
					{

						Debug.Log(component.name.ToString() + " is active and charOne is active in timer, enabling their renderer");
						component.enabled = true;
					}
					else if (component.name.ToString() == "The Gossip" && timer.charTwoActive)
					{

						Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
						component.enabled = true;
					}
					else if (component.name.ToString() == "The Slacker" && timer.charThreeActive)
					{
						Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
						component.enabled = true;
					}
					else if (component.name.ToString() == "The Geek" && timer.charFourActive)
					{
						Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
						component.enabled = true;
					}
					else if (component.name.ToString() == "The HR Rep" && timer.charFiveActive)
					{
						Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
						component.enabled = true;
					}
					else if (component.name.ToString() == "The CEO" && timer.charSixActive)
					{
						Debug.Log(component.name.ToString() + " is active and charTwo is active in timer, enabling their renderer");
						component.enabled = true;
					}
					else if (component.name.ToString() == "Environment")
					{
						component.enabled = true;
					}
					else
					{
						Debug.Log("THE ELSE CASE!");
						component.enabled = false;
					}
				}
			}
			else
			{
				component.enabled = true;
			}
		}

		// Enable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = true;
		}

		// The Slingshot-tagged object is searched scene-wide, not among this target's children, so
		// its renderer follows this target's state.
		if (GameObject.FindGameObjectWithTag("Slingshot") != null)
		{
			Transform projectileTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			projectileTransform.renderer.enabled = true;
		}

		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
	}


	private void OnTrackingLost()
	{
		Debug.Log("ONTRACKING: LOST");
		showFound = false;
		Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);
		
		// Disable rendering:
		foreach (Renderer component in rendererComponents)
		{
			// Unlike OnTrackingFound, nothing here depends on level or timer; every child renderer
			// is turned off.
			component.enabled = false;
		}
		
		// Disable colliders:
		foreach (Collider component in colliderComponents)
		{
			component.enabled = false;
		}

		if (GameObject.FindGameObjectWithTag("Slingshot") != null)
		{
			Transform projectileTransform = GameObject.FindGameObjectWithTag("Slingshot").GetComponent<Transform>();
			Debug.Log("Tracking lost - disabling projectile renderer");
			projectileTransform.renderer.enabled = false;
		}
		else
		{
			Debug.Log("Slingshot is null");
		}
		
		Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
	}

	#endregion // PRIVATE_METHODS
}
