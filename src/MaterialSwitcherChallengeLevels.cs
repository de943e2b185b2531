/*
 * Runs the same hit animation and taunt as MaterialSwitcher, but for whichever of three characters
 * the CountdownTimer marks active. Start finds each character's shared material by tag. Each
 * frame, Update copies the active character's material, texture arrays and taunts into the working
 * fields, then starts a sequence for the first set hit flag. ResetTexture restores the first
 * low-hit texture and clears that flag. Sequences here show six frames, pause a fixed 0.2 seconds
 * before resetting and leave the audio volume unchanged.
 */
using UnityEngine;
using System.Collections;

public class MaterialSwitcherChallengeLevels : MonoBehaviour { 

	private Texture characterTexture;
	public Texture2D[] characterHitLow;
	public Texture2D[] characterHitMed;
	public Texture2D[] characterHitBullseye;
	public AudioClip[] characterTaunts;
	/// <summary>
	/// Update copies these per-character sets into the working fields above; each hit array needs
	/// at least six textures.
	/// </summary>
	public Texture2D[] characterOneHitLow;
	public Texture2D[] characterOneHitMed;
	public Texture2D[] characterOneHitBullseye;
	public AudioClip[] characterOneTaunts;
	public Texture2D[] characterTwoHitLow;
	public Texture2D[] characterTwoHitMed;
	public Texture2D[] characterTwoHitBullseye;
	public AudioClip[] characterTwoTaunts;
	public Texture2D[] characterThreeHitLow;
	public Texture2D[] characterThreeHitMed;
	public Texture2D[] characterThreeHitBullseye;
	public AudioClip[] characterThreeTaunts;
	public Material characterMaterial;
	public Material characterOneMaterial;
	public Material characterTwoMaterial;
	public Material characterThreeMaterial;
	public bool bullseye = false;
	public bool medHit = false;
	public bool lowHit = false;
	public bool miss = false;
	public bool hasTauntPlayed = false;
	public int randomNumber;
	private int i = 0;
	public CharacterManager charManager;
	public CountdownTimer countdownTimer;
	public Camera arCameraChallengeLevel;
	
	void Awake()
	{
		charManager = GameObject.Find("CharacterManager").GetComponent<CharacterManager>();
	}
	
	void Start () 
	{
		print ("in Start() of MaterialSwitcherChallengeLevels");
		// Looks up the camera by object name, not by tag, and reads the CountdownTimer whose
		// active-character flags drive Update.
		arCameraChallengeLevel = GameObject.Find("ARCameraWithTimer").GetComponent<Camera>();
		countdownTimer = arCameraChallengeLevel.GetComponent<CountdownTimer>();
		print("Length of array of audio is: " + characterTaunts.Length);
		randomNumber = Random.Range(0,characterTaunts.Length);
		print("Random number is set to: " + randomNumber);
		// Reads each tagged character's renderer through its Transform. Because this is
		// sharedMaterial, texture changes apply to that material asset wherever it is used.
		characterOneMaterial = GameObject.FindGameObjectWithTag("Character1").GetComponent<Transform>().renderer.sharedMaterial;
		characterTwoMaterial = GameObject.FindGameObjectWithTag("Character2").GetComponent<Transform>().renderer.sharedMaterial;
		characterThreeMaterial = GameObject.FindGameObjectWithTag("Character3").GetComponent<Transform>().renderer.sharedMaterial;
        print(characterOneMaterial);
		print(characterTwoMaterial);
		print(characterThreeMaterial);
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// The checks are not exclusive, so if several flags are true the later one wins: Three
		// over Two over One. With none true, the fields keep their previous values.
		if(countdownTimer.charOneActive)
		{
			characterMaterial = characterOneMaterial;
			characterHitLow = characterOneHitLow;
			characterHitMed = characterOneHitMed;
			characterHitBullseye = characterOneHitBullseye;
			characterTaunts = characterOneTaunts;
		}
		if(countdownTimer.charTwoActive)
		{
			characterMaterial = characterTwoMaterial;
			characterHitLow = characterTwoHitLow;
			characterHitMed = characterTwoHitMed;
			characterHitBullseye = characterTwoHitBullseye;
			characterTaunts = characterTwoTaunts;
		}
		if(countdownTimer.charThreeActive)
		{
			characterMaterial = characterThreeMaterial;
			characterMaterial = characterThreeMaterial;
			characterHitLow = characterThreeHitLow;
			characterHitMed = characterThreeHitMed;
			characterHitBullseye = characterThreeHitBullseye;
			characterTaunts = characterThreeTaunts;
		}
		
		// Only the first set flag is handled, in the order low, medium, bullseye. hasTauntPlayed,
		// set as a sequence starts, keeps it to one run until ResetTexture clears that flag.
		if(lowHit && !hasTauntPlayed)
		{
			// StartCoroutine runs the body up to its first yield at once, so hasTauntPlayed is
			// already true when Update returns and the next frame does not start a second copy.
			StartCoroutine ("PlayTextureLow");
		}else if(medHit && !hasTauntPlayed)
		{
			StartCoroutine ("PlayTextureMed");
		}else if(bullseye && !hasTauntPlayed)
		{
			StartCoroutine ("PlayTextureBullseye");
		}
		
		
	}
	
	IEnumerator PlayTextureLow()
	{
		if(!hasTauntPlayed)			
		{	
			randomNumber = Random.Range(0,characterTaunts.Length);
			audio.clip = characterTaunts[randomNumber];
			if(!audio.isPlaying)
			{ 
				Debug.Log ("Playing audio file: " + audio.clip.name);
				audio.PlayOneShot(audio.clip);
			}else
			{
				audio.Stop();
				Debug.Log ("Playing audio file: " + audio.clip.name);
				audio.PlayOneShot(audio.clip);
			}
			hasTauntPlayed = true;
		}
		
		//From hit to default
		 for (i = i; i < 6; i++) 
		 {
            characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
            // 5 * 0.2 is 1, so each frame lasts one current deltaTime; at 60 fps the six frames
            // take about 0.1 seconds.
            yield return new WaitForSeconds(5 * 0.2f * Time.deltaTime);
			// Fires once, after frame index 5 is shown, since the loop ends before i reaches 6.
			if(i == 5 || i >= 6)
			{
				StartCoroutine ("ResetTexture");
			}
        } 
	}
	
	IEnumerator PlayTextureMed()
	{
		if(!hasTauntPlayed)	
		{
			randomNumber = Random.Range(0,characterTaunts.Length);
			audio.clip = characterTaunts[randomNumber];
			if(!audio.isPlaying)
			{ 
				Debug.Log ("Playing audio file: " + audio.clip.name);
				audio.PlayOneShot(audio.clip);
			}else
			{
				audio.Stop();
				Debug.Log ("Playing audio file: " + audio.clip.name);
				audio.PlayOneShot(audio.clip);
			}
			hasTauntPlayed = true;
		}
		
		//From hit to default
		 for (i = i; i < 6; i++) 
		 {
            characterMaterial.SetTexture("_MainTex", characterHitMed[i]);
            yield return new WaitForSeconds(5 * 0.2f * Time.deltaTime);
			if(i == 5 || i >= 6)
			{
				StartCoroutine ("ResetTexture");
			}
        } 
	}
	
	IEnumerator PlayTextureBullseye()
	{
		if(!hasTauntPlayed)
		{
			randomNumber = Random.Range(0,characterTaunts.Length);
			audio.clip = characterTaunts[randomNumber];
			if(!audio.isPlaying)
			{ 
				Debug.Log ("Playing audio file: " + audio.clip.name);
				audio.PlayOneShot(audio.clip);
			}else
			{
				audio.Stop();
				Debug.Log ("Playing audio file: " + audio.clip.name);
				audio.PlayOneShot(audio.clip);
			}
			hasTauntPlayed = true;
		}
		
		//From hit to default
		 for (i = i; i < 6; i++) 
		 {
            characterMaterial.SetTexture("_MainTex", characterHitBullseye[i]);
            yield return new WaitForSeconds(5 * 0.2f * Time.deltaTime);
			if(i == 5 || i >= 6)
			{
				StartCoroutine ("ResetTexture");
			}
        } 
	}
	
	IEnumerator ResetTexture()
	{
		//	Wait x number of seconds before switching material
		yield return new WaitForSeconds (0.2f);
		// Only the first set hit flag is cleared. If another one is still true, Update starts that
		// sequence on the next frame, since hasTauntPlayed is now false.
		if(lowHit)
		{
		i = 0;
		// Every branch shows the active character's first low-hit texture. With no hit flag set,
		// nothing changes, and i and hasTauntPlayed keep their values.
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		lowHit = false;
		hasTauntPlayed = false;
		}else if(medHit)
		{
		i = 0;
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		medHit = false;
		hasTauntPlayed = false;
		}else if(bullseye)
		{
		i = 0;
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		bullseye = false;
		hasTauntPlayed = false;
		}
		
	}
}
