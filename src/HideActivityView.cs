/*
 * Closes the Android progress dialog whenever this object is enabled and after each level load.
 */
using UnityEngine;

public class HideActivityView : MonoBehaviour {
	
		// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable() {
		EtceteraAndroid.hideProgressDialog();	
	}

	
	void OnLevelWasLoaded() {
		EtceteraAndroid.hideProgressDialog();
	}
	
}
