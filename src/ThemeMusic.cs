/*
 * Plays the theme clip matching the saved Language index 0 to 2, and MainMenu calls PlayThemeMusic
 * again after a language change. Other values replay the current clip.
 */
using UnityEngine;

public class ThemeMusic : MonoBehaviour {

	public AudioSource audio_source;
	public AudioClip[] theme_music;
	void Start () 
	{
		audio_source = GetComponent<AudioSource>();
		PlayThemeMusic();
	}

	public void PlayThemeMusic()
	{
		if(PlayerPrefs.GetInt("Language") == 0)
		{
			audio_source.clip = theme_music[0];

		}
		else if (PlayerPrefs.GetInt("Language") == 1)
		{
			audio_source.clip = theme_music[1];
		}
		else if(PlayerPrefs.GetInt("Language") == 2)
		{
			audio_source.clip = theme_music[2];
		}
		
		audio_source.Play();

	}
}
