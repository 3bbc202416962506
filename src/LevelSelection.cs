/*
 * Drives the level select screen for the mode saved by the main menu. Start loads the saved
 * language and per-mode progress, putting the progress into static fields that other scripts read
 * as the current level. It then shows the panel for the language and sets each level object's
 * active state. A press routed through loadNextLevel records the chosen level in the mode's static
 * field and loads the car selection scene asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour 
{
	public GameObject[] Languages;
	public GameObject[] level_english;
	public GameObject[] level_chinese;
	public GameObject[] level_turkish;


	public static int current_levels_beg;
	public static int current_levels_adv;
	public static int current_levels_pro;

	public int level_mode;


	int current_language;



	/// <summary>
	/// Only the entry whose index equals val is activated, so a value outside the array hides every
	/// entry.
	/// </summary>
	void ActivatingLanguages(int val)
	{
		for(int i=0; i<Languages.Length; i++)
		{
			if(i == val)
			{
				Languages[i].SetActive(true);
			}
			else
			{
				Languages[i].SetActive(false);
			}
		}
	}



	void Awake()
	{

		MoPubAds.showAd (MoPubAds._interstitialOnStartId);
	}
	// Use this for initialization
	void Start () {

		level_mode = PlayerPrefs.GetInt("LevelMode");
		current_language = PlayerPrefs.GetInt("Language");

		current_levels_beg = PlayerPrefs.GetInt("LevelBeginner");
		current_levels_adv = PlayerPrefs.GetInt("LevelAdvance");
		current_levels_pro = PlayerPrefs.GetInt("LevelPro");

	
		ActivatingLanguages(current_language);
		ActivatingLevels(level_mode);
	}


	/// <summary>
	/// Objects at indexes up to and including the saved progress are hidden and the rest are shown,
	/// so with progress 2, levels 0 to 2 are hidden and 3 onward are shown. The English array sets
	/// the loop bound, so the Chinese and Turkish arrays must be at least as long.
	/// </summary>
	void ActivatingLevels(int val)
	{

		
			if(val == 0)
			{
				for(int i=0; i<level_english.Length; i++)
				{
					if(i <= current_levels_beg)
					{
						level_english[i].SetActive(false);
						level_chinese[i].SetActive(false);
						level_turkish[i].SetActive(false);

					}
					else
					{
						level_english[i].SetActive(true);
						level_chinese[i].SetActive(true);
						level_turkish[i].SetActive(true);
		
					}
				}

			}
			else if(val == 1)
			{
				for(int i=0; i<level_english.Length; i++)
				{
					if(i <= current_levels_adv)
					{
						level_english[i].SetActive(false);
						level_chinese[i].SetActive(false);
						level_turkish[i].SetActive(false);
						
					}
					else
					{
						level_english[i].SetActive(true);
						level_chinese[i].SetActive(true);
						level_turkish[i].SetActive(true);
						
					}
				}

			}
			else if(val == 2)
			{
				for(int i=0; i<level_english.Length; i++)
				{
					if(i <= current_levels_pro)
					{
						level_english[i].SetActive(false);
						level_chinese[i].SetActive(false);
						level_turkish[i].SetActive(false);
						
					}
					else
					{
						level_english[i].SetActive(true);
						level_chinese[i].SetActive(true);
						level_turkish[i].SetActive(true);
						
					}
				}

			}
		
		
	}

	/// <summary>
	/// A level above the saved progress, or a mode outside 0 to 2, is ignored and no scene loads.
	/// </summary>
	public void loadNextLevel(int val)
	{
		if(level_mode == 0)
		{
			if(val <= PlayerPrefs.GetInt("LevelBeginner"))
			{
				current_levels_beg = val;
				StartCoroutine(loadGamePlay());
			}
			
		}
		else if(level_mode == 1)
		{
			if(val <= PlayerPrefs.GetInt("LevelAdvance"))
			{
				current_levels_adv = val;
				StartCoroutine(loadGamePlay());
			}
			
		}
		else if(level_mode == 2)
		{
			if(val <= PlayerPrefs.GetInt("LevelPro"))
			{
				current_levels_pro = val;
				StartCoroutine(loadGamePlay());
			}
			
		}
		
	}
	
	public void backBtn()
	{
		
		Application.LoadLevel("MainMenu");
		
	}


	public void MoreApps()
	{
		AGameUtils.moreAppsLink();
	}

	


	IEnumerator loadGamePlay()
	{
		
		AsyncOperation async = Application.LoadLevelAsync("CarSelection");
		
		yield return async;
		
		Debug.Log("Loading complete");
		
	}



}
