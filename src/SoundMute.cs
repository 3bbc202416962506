/*
 * Mutes this AudioSource when the saved Sound value is 0, which includes having none saved.
 */
using UnityEngine;

public class SoundMute : MonoBehaviour {

	private AudioSource audio_source;

	// Use this for initialization
	void Start () {

		audio_source = GetComponent<AudioSource>();

		if(PlayerPrefs.GetInt("Sound") == 0)
		{
			audio_source.mute = true;
		}

	}
	
}
