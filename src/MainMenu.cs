/*
 * Runs the main menu, where one of three panels (main, exit, settings) is shown at a time, each
 * with per-language variants. Sound, language, level mode and steering choices are saved to
 * PlayerPrefs for later scenes. Start restores the saved language and sound state, shows the
 * per-mode progress and displays the ads set up in Awake. Button handlers receive names or numbers
 * from the UI and route them to panel switches, PlayerPrefs writes or scene loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public GameObject exit;
	public GameObject main_menu;
	public GameObject settings;

	public int language_name;

	public GameObject[] language_main_menu;
	public GameObject[] language_exit;
	public GameObject[] language_setting;

	public AudioSource audio_source;

	public Sprite sound_on;
	public Sprite sound_off;

	public int sound;
	public Button[] btn_sound;

	public int lvl_beginner;
	public int lvl_advance;
	public int lvl_pro;

	public Text[] txt_beg;
	public Text[] txt_advan;
	public Text[] txt_pro;

	public GameObject theme_music;

	public void Awake()
	{
		MoPubAds.initializeRewardVideo (MoPubAds._HeyZappVideoRewardId);
		MoPubAds.initBanner (MoPubAds._bannerAdUnitId,MoPubAdPosition.TopLeft);
		MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		MoPubAds.showLogs (true);
	}


	/// <summary>
	/// Applies and flips the state in one call: sound 0 mutes, saves 0 and sets sound to 1, so the
	/// next call unmutes. Start reads the saved value, which is 1 when absent, and calls this, so a
	/// saved 1 unmutes and leaves sound at 0. btn_sound needs at least three entries.
	/// </summary>
	public void soundCheck()
	{
		if(sound == 0)
		{
			audio_source.mute = true;
			sound = 1;
			PlayerPrefs.SetInt("Sound",0);
			for(int i=0; i<3; i++)
			{
				btn_sound[i].image.sprite = sound_off;
			}

		}
		else if(sound == 1)
		{
			audio_source.mute = false;

			sound = 0;
			PlayerPrefs.SetInt("Sound",1);

			for(int i=0; i<3; i++)
			{
				btn_sound[i].image.sprite = sound_on;
			}
		}
	
	}


	/// <summary>
	/// txt_beg sets the loop bound, so the other two arrays must be at least as long, and each text
	/// shows saved progress over 10, such as "4 / 10".
	/// </summary>
	public void TextManage()
	{
		for(int i=0; i<txt_beg.Length; i++)
		{
			txt_beg[i].text = lvl_beginner.ToString() + " / 10";
			txt_advan[i].text = lvl_advance.ToString() + " / 10";
			txt_pro[i].text = lvl_pro.ToString() + " / 10";
		}
	}



	void Start () 
	{
		language_name = PlayerPrefs.GetInt("Language",0);
		
		ActivatingPanels(0);
		activatingLanguagePanels(language_name);

		sound = PlayerPrefs.GetInt("Sound",1);
		soundCheck();


		lvl_beginner = PlayerPrefs.GetInt("LevelBeginner");
		lvl_advance = PlayerPrefs.GetInt("LevelAdvance");
		lvl_pro = PlayerPrefs.GetInt("LevelPro");

		TextManage();


		MoPubAds.showAd (MoPubAds._interstitialOnStartId);
		MoPubAds.showBanner ();
	}

	/// <summary>
	/// The preference is saved before the theme restarts because ThemeMusic picks its clip from the
	/// saved Language value, and unknown names change nothing.
	/// </summary>
	public void setLanguage(string name)
	{
		if(name == "English")
		{
			PlayerPrefs.SetInt("Language",0);
			language_name = PlayerPrefs.GetInt("Language");

			activatingLanguagePanels(language_name);

			theme_music.GetComponent<ThemeMusic>().PlayThemeMusic();
		}
		else if(name == "Chinese")
		{
			PlayerPrefs.SetInt("Language",1);
			language_name = PlayerPrefs.GetInt("Language");

			activatingLanguagePanels(language_name);

			theme_music.GetComponent<ThemeMusic>().PlayThemeMusic();
		}
		
		else if(name == "Turkish")
		{
			PlayerPrefs.SetInt("Language",2);
			language_name = PlayerPrefs.GetInt("Language");

			activatingLanguagePanels(language_name);

			theme_music.GetComponent<ThemeMusic>().PlayThemeMusic();
		}

	}

	/// <summary>
	/// The three mode buttons save LevelMode as 0, 1 or 2 before loading LevelSelection, whose
	/// Start reads that value, and unmatched names do nothing.
	/// </summary>
	public void btnEvents(string name)
	{

		if(name == "Bigner")
		{
			PlayerPrefs.SetInt("LevelMode",0);
			Application.LoadLevel("LevelSelection");
		}
		else if(name == "Advance")
		{
			PlayerPrefs.SetInt("LevelMode",1);
			Application.LoadLevel("LevelSelection");
		}
		else if(name == "Pro")
		{
			PlayerPrefs.SetInt("LevelMode",2);
			Application.LoadLevel("LevelSelection");
		}
		else if(name == "Settings")
		{
			ActivatingPanels(2);
			activatingLanguagePanels(language_name);
		}
		else if(name == "MoreApps")
		{
			AGameUtils.moreAppsLink();
		}
		else if(name == "RateUs")
		{
			AGameUtils.rateUsLink();
		}
		else if(name == "Feedback")
		{
			AGameUtils.SendFeedbackMail();
		}
		else if(name == "Exit")
		{
			
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);
			ActivatingPanels(1);
			activatingLanguagePanels(language_name);
			
		}
		else if(name == "Yes")
		{
			Application.Quit();
		}
		else if(name == "No")
		{
			ActivatingPanels(0);
			activatingLanguagePanels(language_name);
		} 
		else if(name == "Cross")
		{
			ActivatingPanels(0);
			activatingLanguagePanels(language_name);

		}
	}

	public void ActivatingPanels(int index)
	{

		if(index == 0)
		{
			main_menu.SetActive(true);
			settings.SetActive(false);
			exit.SetActive(false);

		}
		else if(index == 1)
		{
			main_menu.SetActive(false);
			settings.SetActive(false);
			exit.SetActive(true);

		}
		else if(index == 2)
		{
			main_menu.SetActive(false);
			settings.SetActive(true);
			exit.SetActive(false);

		}

	}

	/// <summary>
	/// Shows only the variant at the given index in all three arrays, and since language_main_menu
	/// sets the loop bound, the other two must be at least as long.
	/// </summary>
	public void activatingLanguagePanels(int _languageName)
	{
		
		for(int i=0; i<language_main_menu.Length; i++)
		{
			if(i==_languageName)
			{
				language_exit[i].SetActive(true);
				language_main_menu[i].SetActive(true);
				language_setting[i].SetActive(true);
				
			}
			else
			{
				language_exit[i].SetActive(false);
				language_main_menu[i].SetActive(false);
				language_setting[i].SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// Values 0 to 2 are saved as SteerValue and return to the main panel, while any other value
	/// does nothing.
	/// </summary>
	public void SetSteeringValue(int value)
	{
		if(value == 0)
		{
			PlayerPrefs.SetInt("SteerValue",0);
			ActivatingPanels(0);
		}
		else if(value == 1)
		{
			PlayerPrefs.SetInt("SteerValue",1);
			ActivatingPanels(0);
		}
		else if(value == 2)
		{
			PlayerPrefs.SetInt("SteerValue",2);
			ActivatingPanels(0);
		}
	}

	


}
