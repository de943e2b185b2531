/*
 * Keeps score and ammunition for challenge levels on an object that survives scene loads,
 * resetting score to 0 and both ammo values to 100 at Start and after each level load.
 */
using UnityEngine;

public class ScoreManagerChallengeLevels : MonoBehaviour {
	
	public int score; 
	public int ammo; 
	public int maxAmmo; 
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject.transform);
	}	
	
	void Start ()
	{
		Debug.Log ("In Start() of ScoreManagerChallengeLevels");
		if(score !=0)
		{
			score = 0;
		}
		if(ammo !=100)
		{
			ammo = 100;
		}
		if(maxAmmo !=100)
		{
			maxAmmo = 100;
		}
	}
	 void OnLevelWasLoaded()
	{
		Debug.Log ("In OnLevelWasLoaded() of ScoreManager");
		if(score !=0)
		{
			score = 0;
		}
		if(ammo !=100)
		{
			ammo = 100;
		}
		if(maxAmmo !=100)
		{
			maxAmmo = 100;
		}
	}
}
