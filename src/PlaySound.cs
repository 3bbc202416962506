/*
 * Plays the looping gameplay clip from Start, then one-shot sounds. The level result sounds switch
 * looping off and replace the clip, while the checkpoint sound plays over whatever is playing.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public AudioSource audio_source;
	public AudioClip level_comp;
	public AudioClip level_fail;
	public AudioClip check_point;
	public AudioClip game_play;
	// Use this for initialization
	void Start () {
		audio_source = GetComponent<AudioSource>();
		AssignAudio();
	}
	//Complete Level
	public void LevelComplete()
	{

		audio_source.loop = false;
		audio_source.clip = level_comp;
		audio_source.PlayOneShot(level_comp);
	}
	//Level Failed
	public void LevelFail()
	{
		audio_source.loop = false;
		audio_source.clip = level_fail;
		audio_source.PlayOneShot(level_fail);
	}
	//Get Check Point
	public void GetCheckPoint()
	{
		audio_source.PlayOneShot(check_point);
	}
	public void AssignAudio()
	{
		// Restores looping so the gameplay clip repeats.
		audio_source.loop = true;
		audio_source.clip = game_play;
		audio_source.Play();
	}
}
