/*
 * Keeps score and ammunition on an object that survives scene loads, resetting score to 0 and both
 * ammo values to 10 at Start and after each level load.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	public int score; 
	public int ammo; 
	public int maxAmmo; 
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject.transform);
	}	
	
	void Start ()
	{
		Debug.Log ("In Start() of ScoreManager");
		if(score !=0)
		{
			score = 0;
		}
		if(ammo !=10)
		{
			ammo = 10;
		}
		if(maxAmmo !=10)
		{
			maxAmmo = 10;
		}
	}
	 void OnLevelWasLoaded()
	{
		Debug.Log ("In OnLevelWasLoaded() of ScoreManager");
		if(score !=0)
		{
			score = 0;
		}
		if(ammo !=10)
		{
			ammo = 10;
		}
		if(maxAmmo !=10)
		{
			maxAmmo = 10;
		}
	}
}
