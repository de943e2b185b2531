/*
 * Plays a short texture animation and a random taunt on a character when one of its public hit
 * flags is set; nothing in this class sets those flags to true. Update starts one coroutine per
 * hit kind. The coroutine steps the shared material through three textures of that kind.
 * ResetTexture then restores the first low-hit texture and clears the flags so the next hit can
 * play. The frame index i, the play flags and hasTauntPlayed are shared by all the coroutines, and
 * the sound volume comes from StandardGUI.
 */
using UnityEngine;
using System.Collections;

public class MaterialSwitcher : MonoBehaviour { 
 
	private Texture characterTexture;
	public Texture2D[] characterHitLow;
	public Texture2D[] characterHitMed;
	public Texture2D[] characterHitBullseye;
	public AudioClip[] characterTaunts;
	public Material characterMaterial;
	public bool bullseye = false;
	public bool medHit = false;
	public bool lowHit = false;
	public bool miss = false;
	public bool hasTauntPlayed = false;
	public bool playLow = false;
	public bool playMed = false;
	public bool playBull = false;
	public int randomNumber;
	/// <summary>
	/// Current frame index into the hit texture arrays. The loops resume from it rather than from
	/// 0, and only ResetTexture sets it back to 0.
	/// </summary>
	private int i = 0;
	public CharacterManager charManager;
	private CountdownTimer countdownTimer;
	public Camera arCameraChallengeLevel;
	StandardGUI sGUI;
	
	void Awake()
	{
		charManager = GameObject.Find("CharacterManager").GetComponent<CharacterManager>();
	}
	
	void Start () 
	{
		arCameraChallengeLevel = GameObject.FindGameObjectWithTag("ARCamera").GetComponent<Camera>();
		sGUI = StandardGUI.instance;
		countdownTimer = arCameraChallengeLevel.GetComponent<CountdownTimer>();
		print("Length of array of audio is: " + characterTaunts.Length);
		// Random.Range with ints excludes the upper bound, so this picks 0 to Length-1. An empty
		// taunt array gives 0, and indexing with it later throws.
		randomNumber = Random.Range(0,characterTaunts.Length);
		print("Random number is set to: " + randomNumber);
		characterMaterial = gameObject.transform.renderer.sharedMaterial;
        characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// Only the first set flag is handled, in the order low, medium, bullseye. Its play flag
		// keeps the sequence to one run until ResetTexture clears the flags.
		if(lowHit && !playLow)
		{
			StartCoroutine ("PlayTextureLow");
			playLow = true;
		}else if(medHit && !playMed)
		{
			StartCoroutine ("PlayTextureMed");
			playMed = true;
		}else if(bullseye && !playBull)
		{
			StartCoroutine ("PlayTextureBullseye");
			playBull = true;
		}else if(miss)
		{
		}
		
		
	}
	
	IEnumerator PlayTextureLow()
	{
		if(!hasTauntPlayed)			
		{	
			// The taunt plays once per sequence; hasTauntPlayed stays true until ResetTexture
			// runs.
			randomNumber = Random.Range(0,characterTaunts.Length);
			audio.clip = characterTaunts[randomNumber];
			audio.volume = sGUI.soundLevel;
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
		 for (i = i; i < 3; i++) 
		 {
            // Indices 0 to 2 are read, so each hit array needs at least three textures.
            characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
            // 5 * 0.2 is 1, so each frame lasts one deltaTime of the frame when this line runs; at
            // 60 fps that is about 0.017 seconds.
            yield return new WaitForSeconds(5 * 0.2f * Time.deltaTime);
			// The loop never reaches i of 3, so this fires after the last frame, index 2, is
			// shown. ResetTexture then runs as its own coroutine while this one finishes.
			if(i == 2 || i >= 3)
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
			audio.volume = sGUI.soundLevel;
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
		 for (i = i; i < 3; i++) 
		 {
            characterMaterial.SetTexture("_MainTex", characterHitMed[i]);
            yield return new WaitForSeconds(5 * 0.2f * Time.deltaTime);
			if(i == 2 || i >= 3)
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
			audio.volume = sGUI.soundLevel;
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
		 for (i = i; i < 3; i++) 
		 {
            characterMaterial.SetTexture("_MainTex", characterHitBullseye[i]);
            yield return new WaitForSeconds(5 * 0.2f * Time.deltaTime);
			if(i == 2 || i >= 3)
			{
				StartCoroutine ("ResetTexture");
			}
        } 
	}
	
	IEnumerator ResetTexture()
	{
		//	Wait x number of seconds before switching material
		Debug.Log ("Resetting Texture");
		// 15 * 0.2 is 3, so the pause is three times the current deltaTime, about 0.05 seconds at
		// 60 fps.
		yield return new WaitForSeconds (15 * 0.2f * Time.deltaTime);
		// Every branch shows characterHitLow[0] again and clears all three hit flags. Only the
		// first set hit clears its own play flag, and the last branch clears all of the play
		// flags.
		if(lowHit)
		{
		Debug.Log ("LOW HIT DETECTED DURING RESETTEXTURE");
		i = 0;
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		lowHit = false;
		medHit = false;
		bullseye = false;
		playLow = false;
		hasTauntPlayed = false;
		}else if(medHit)
		{
		Debug.Log ("MEDIUM HIT DETECTED DURING RESETTEXTURE");
		i = 0;
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		lowHit = false;
		medHit = false;
		bullseye = false;
		playMed = false;
		hasTauntPlayed = false;
		}else if(bullseye)
		{
		Debug.Log ("BULLSEYE DETECTED DURING RESETTEXTURE");
		i = 0;
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		lowHit = false;
		medHit = false;
		bullseye = false;
		playBull = false;
		hasTauntPlayed = false;
		}else
		{
		Debug.Log ("FAILED TO FIND LOW,MED, OR BULLSEYE HITS - RESETTEXTURE ELSE CASE");
		i = 0;
		characterMaterial.SetTexture("_MainTex", characterHitLow[i]);
		lowHit = false;
		medHit = false;
		bullseye = false;
		playLow = false;
		playMed = false;
		playBull = false;
		hasTauntPlayed = false;
		}
		
	}
}
