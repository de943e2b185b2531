/*
 * Tracks per-level best scores for the challenge mode in PlayerPrefs, using the exact key names
 * HighScoreManager uses, so both managers read and overwrite the same nine records. Awake pins the
 * object across scene loads and caches the challenge score source and the character selector;
 * Start and every later OnLevelWasLoaded mirror keys 0HScore to 8HScore into highScore1 to
 * highScore9, seeding absent keys with zero. A true updateScore makes the next Update pass the
 * current challenge score to AddScore, which replaces the stored record only when the new score is
 * higher.
 */
using UnityEngine;

public class HighScoreManagerChallengeLevels : MonoBehaviour {
	
	/// <summary>
	/// Challenge-mode score source, read by Update at submission time.
	/// </summary>
	private ScoreManagerChallengeLevels scoreKeeper;
	/// <summary>
	/// selectedChar from this object is the level index for both the switch and the PlayerPrefs
	/// keys.
	/// </summary>
	private CharacterManager charManager;
	public int currentScore;
	/// <summary>
	/// Field n holds key (n-1)HScore, e.g. highScore4 caches 3HScore; these are refreshed only by
	/// Start and OnLevelWasLoaded.
	/// </summary>
	public int highScore1;
	public int highScore2;
	public int highScore3;
	public int highScore4;
	public int highScore5;
	public int highScore6;
	public int highScore7;
	public int highScore8;
	public int highScore9;
	/// <summary>
	/// Record of the latest AddScore arguments; the missing-key branch resets them after storing.
	/// </summary>
	public int newScore;
	public string newName;
	public int oldScore;
	public string oldName;
	/// <summary>
	/// Stays true until Update finds a matching case for selectedChar.
	/// </summary>
	public bool updateScore;
		
	void Awake(){
		// Survives scene changes so the cached references and the reload in OnLevelWasLoaded carry
		// on between levels.
		DontDestroyOnLoad(gameObject);
		// Searches for ScoreKeeperChallengeLevels, not ScoreKeeper; an absent object makes Find
		// return null and GetComponent throw.
		scoreKeeper = GameObject.Find("ScoreKeeperChallengeLevels").GetComponent<ScoreManagerChallengeLevels>();
		charManager = GameObject.Find("CharacterManager").GetComponent<CharacterManager>();
	}
	
	// Use this for initialization
	void Start () {
		//Level 1 score check
		if(PlayerPrefs.HasKey("0HScore")) {
			highScore1 = PlayerPrefs.GetInt("0HScore");
			print("High Score is loaded from prefs: " + highScore1);
		}	
		
		else {
			// Seeding zero here guarantees that a later AddScore for this index compares against
			// an existing key.
			highScore1 = 0; 
			PlayerPrefs.SetInt("0HScore", 0);
			print("No high score found, default is zero: " + highScore1);
		}
		
		//Level 2 score check
		if(PlayerPrefs.HasKey("1HScore")) {
			highScore2 = PlayerPrefs.GetInt("1HScore");
			print("High Score is loaded from prefs: " + highScore2);
		}	
		
		else {
			highScore2 = 0; 
			PlayerPrefs.SetInt("1HScore", 0);
			print("No high score found, default is zero: " + highScore2);
		}
		
		//Level 3 score check
		if(PlayerPrefs.HasKey("2HScore")) {
			highScore3 = PlayerPrefs.GetInt("2HScore");
			print("High Score is loaded from prefs: " + highScore3);
		}	
		
		else {
			highScore3 = 0; 
			PlayerPrefs.SetInt("2HScore", 0);
			
			print("No high score found, default is zero: " + highScore3);
		}
		
		//Level 4 score check
		if(PlayerPrefs.HasKey("3HScore")) {
			highScore4 = PlayerPrefs.GetInt("3HScore");
			print("High Score is loaded from prefs: " + highScore4);
		}	
		
		else {
			highScore4 = 0; 
			PlayerPrefs.SetInt("3HScore", 0);
			
			print("No high score found, default is zero: " + highScore4);
		}
		
		//Level 5 score check
		if(PlayerPrefs.HasKey("4HScore")) {
			highScore5 = PlayerPrefs.GetInt("4HScore");
			print("High Score is loaded from prefs: " + highScore5);
		}	
		
		else {
			highScore5 = 0; 
			PlayerPrefs.SetInt("4HScore", 0);
			
			print("No high score found, default is zero: " + highScore5);
		}
		
		//Level 6 score check
		if(PlayerPrefs.HasKey("5HScore")) {
			highScore6 = PlayerPrefs.GetInt("5HScore");
			print("High Score is loaded from prefs: " + highScore6);
		}	
		
		else {
			highScore6 = 0; 
			PlayerPrefs.SetInt("5HScore", 0);
			
			print("No high score found, default is zero: " + highScore6);
		}
		
		//Level 7 score check
		if(PlayerPrefs.HasKey("6HScore")) {
			highScore7 = PlayerPrefs.GetInt("6HScore");
			print("High Score is loaded from prefs: " + highScore7);
		}	
		
		else {
			highScore7 = 0; 
			PlayerPrefs.SetInt("6HScore", 0);
			print("No high score found, default is zero: " + highScore7);
		}
		
		//Level 8 score check
		if(PlayerPrefs.HasKey("7HScore")) {
			highScore8 = PlayerPrefs.GetInt("7HScore");
			print("High Score is loaded from prefs: " + highScore8);
		}	
		
		else {
			highScore8 = 0; 
			PlayerPrefs.SetInt("7HScore", 0);
			
			print("No high score found, default is zero: " + highScore8);
		}
		
		//Level 9 score check
		if(PlayerPrefs.HasKey("8HScore")) {
			highScore9 = PlayerPrefs.GetInt("8HScore");
			print("High Score is loaded from prefs: " + highScore9);
		}	
		
		else {
			highScore9 = 0; 
			PlayerPrefs.SetInt("8HScore", 0);
			print("No high score found, default is zero: " + highScore9);
		}
		// Persists the seeded zeros to disk now rather than at application quit.
		PlayerPrefs.Save();
	}
	
	//Check score after Level Change
	void OnLevelWasLoaded(){
		// Same nine reads as Start, so a record written by either high score manager in the last
		// scene shows up here.
		if(PlayerPrefs.HasKey("0HScore")) {
			highScore1 = PlayerPrefs.GetInt("0HScore");
			print("High Score is loaded from prefs: " + highScore1);
		}	
		
		else {
			highScore1 = 0; 
			PlayerPrefs.SetInt("0HScore", 0);
			print("No high score found, default is zero: " + highScore1);
		}
		
		//Level 2 score check
		if(PlayerPrefs.HasKey("1HScore")) {
			highScore2 = PlayerPrefs.GetInt("1HScore");
			print("High Score is loaded from prefs: " + highScore2);
		}	
		
		else {
			highScore2 = 0; 
			PlayerPrefs.SetInt("1HScore", 0);
			
			print("No high score found, default is zero: " + highScore2);
		}
		
		//Level 3 score check
		if(PlayerPrefs.HasKey("2HScore")) {
			highScore3 = PlayerPrefs.GetInt("2HScore");
			print("High Score is loaded from prefs: " + highScore3);
		}	
		
		else {
			highScore3 = 0; 
			PlayerPrefs.SetInt("2HScore", 0);
			print("No high score found, default is zero: " + highScore3);
		}
		
		//Level 4 score check
		if(PlayerPrefs.HasKey("3HScore")) {
			highScore4 = PlayerPrefs.GetInt("3HScore");
			print("High Score is loaded from prefs: " + highScore4);
		}	
		
		else {
			highScore4 = 0; 
			PlayerPrefs.SetInt("3HScore", 0);
			print("No high score found, default is zero: " + highScore4);
		}
		
		//Level 5 score check
		if(PlayerPrefs.HasKey("4HScore")) {
			highScore5 = PlayerPrefs.GetInt("4HScore");
			print("High Score is loaded from prefs: " + highScore5);
		}	
		
		else {
			highScore5 = 0; 
			PlayerPrefs.SetInt("4HScore", 0);
			
			print("No high score found, default is zero: " + highScore5);
		}
		
		//Level 6 score check
		if(PlayerPrefs.HasKey("5HScore")) {
			highScore6 = PlayerPrefs.GetInt("5HScore");
			print("High Score is loaded from prefs: " + highScore6);
		}	
		
		else {
			highScore6 = 0; 
			PlayerPrefs.SetInt("5HScore", 0);
			print("No high score found, default is zero: " + highScore6);
		}
		
		//Level 7 score check
		if(PlayerPrefs.HasKey("6HScore")) {
			highScore7 = PlayerPrefs.GetInt("6HScore");
			print("High Score is loaded from prefs: " + highScore7);
		}	
		
		else {
			highScore7 = 0; 
			PlayerPrefs.SetInt("6HScore", 0);
			print("No high score found, default is zero: " + highScore7);
		}
		
		//Level 8 score check
		if(PlayerPrefs.HasKey("7HScore")) {
			highScore8 = PlayerPrefs.GetInt("7HScore");
			print("High Score is loaded from prefs: " + highScore8);
		}	
		
		else {
			highScore8 = 0; 
			PlayerPrefs.SetInt("7HScore", 0);
			print("No high score found, default is zero: " + highScore8);
		}
		
		//Level 9 score check
		if(PlayerPrefs.HasKey("8HScore")) {
			highScore9 = PlayerPrefs.GetInt("8HScore");
			print("High Score is loaded from prefs: " + highScore9);
		}	
		
		else {
			highScore9 = 0; 
			PlayerPrefs.SetInt("8HScore", 0);
			print("No high score found, default is zero: " + highScore9);
		}
		// Flushes whatever defaults this reload created.
		PlayerPrefs.Save();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Polled each frame; only the label changes between cases, built as Level and the index
		// plus one, so index 8 submits Level 9.
		if(updateScore == true) {
			Debug.Log("Update Score Called");
			Debug.Log("The selected char is: " + charManager.selectedChar);
			// If selectedChar is negative or above 8, no case runs, updateScore is never cleared
			// and the logs print again every frame.
			switch (charManager.selectedChar) {
			case 0:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 1",scoreKeeper.score);
				// Cleared only inside a matching case, making each request submit once.
				updateScore = false;
				break;
			case 1:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 2",scoreKeeper.score);
				updateScore = false;
				break;
			case 2:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 3",scoreKeeper.score);
				updateScore = false;
				break;
			case 3:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 4",scoreKeeper.score);
				updateScore = false;
				break;
			case 4:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 5",scoreKeeper.score);
				updateScore = false;
				break;
			case 5:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 6",scoreKeeper.score);
				updateScore = false;
				break;
			case 6:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 7",scoreKeeper.score);
				updateScore = false;
				break;
			case 7:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 8",scoreKeeper.score);
				updateScore = false;
				break;
			case 8:
				Debug.Log("Current Level is: "+charManager.selectedChar);
				AddScore("Level 9",scoreKeeper.score);
				updateScore = false;
				break;
			}
		}
	}
	
	
	/// <summary>
	/// The stored key is built from selectedChar, so name affects only the value saved under the
	/// HScoreName key.
	/// </summary>
	public void AddScore(string name, int score) {
		Debug.Log("Inside AddScore");
		newScore = score;
		newName = name;
		
		// Read once so both the lookup and the write use the same index, e.g. 3 gives keys 3HScore
		// and 3HScoreName.
		int currentChar = charManager.selectedChar;
		
		//Save the score if it exceeds the stored high score, otherwise leave it
		if(PlayerPrefs.HasKey(currentChar+"HScore")) {
			// Only a strictly greater score wins: stored 200 and submitted 200 keeps the old name,
			// submitted 201 writes score and name and saves.
			if(PlayerPrefs.GetInt(currentChar+"HScore") < newScore ) {
				PlayerPrefs.SetInt(currentChar+"HScore", newScore);
				PlayerPrefs.SetString(currentChar+"HScoreName", newName);
				PlayerPrefs.Save(); 
				print("New Score is set to: " + newScore); 
				print("New Name is set to: " + newName);
			}
		}	

		else {
			// Here the submitted values are saved before the fields are reset, unlike
			// HighScoreManager: for index 4 and a score of 300, 4HScore becomes 300 and
			// 4HScoreName the given label, while newScore reads 0 and newName Level 5.
			PlayerPrefs.SetInt(currentChar+"HScore", newScore);
			PlayerPrefs.SetString(currentChar+"HScoreName", newName);
			newScore = 0; 
			newName = "Level "+(currentChar+1);
			// Writes the new key to disk now instead of waiting for application quit.
			PlayerPrefs.Save();
		}
	}
}
