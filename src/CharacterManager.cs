/*
 * Holds the selected character index, starting at 0 in Start, on an object that DontDestroyOnLoad
 * keeps alive across scene loads.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour
{
    public int selectedChar;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

	// Use this for initialization
	void Start ()
    {
        selectedChar = 0;
	}
}
