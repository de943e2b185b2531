/*
 * Plays the audio source's clip when a PlayPoofSound message arrives.
 */
using UnityEngine;

public class PlayPoof : MonoBehaviour {

	void PlayPoofSound ()
	{
		Debug.Log ("Caught the message sent upwards, playing poof sound");
		audio.PlayOneShot(audio.clip);
	}
}
