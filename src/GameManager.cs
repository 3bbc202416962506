/*
 * Runs one parking level. Start reads the saved language, difficulty mode, car and steering choice
 * from PlayerPrefs, turns on the matching mode, level and car, and loads the time limit from
 * GameTimer. Each frame, Update feeds steering into the VehicleController and keeps the checkpoint
 * count and completion flag in step with RewindManager's recorded slots. It also counts the timer
 * down and, on time-out or completion, switches panels and saves progress. UI buttons and ad
 * callbacks come in through commonBtnEvents, carControls and the video methods, which share the
 * timer, the collision and game-over flags and two ten-second countdowns. Most UI exists in three
 * copies, indexed 0, 1 and 2 by language.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EVP;
using System.Collections.Generic;
using UnityStandardAssets.Utility;
using DG.Tweening;

public class GameManager : MonoBehaviour {
    /// <summary>
    /// Cars the player can drive, indexed by the saved SelectedCar; cam_tar and the camera settings
    /// in activatingPlayerCars use the same index.
    /// </summary>
    public GameObject[] player_cars;
    /// <summary>
    /// player_car_pos holds one parent per difficulty mode whose children are spawn points indexed
    /// by level number; cam_tar holds one camera follow target per car.
    /// </summary>
    public GameObject[] player_car_pos,cam_tar;

    /// <summary>
    /// Set by activatingLevels from LevelSelection for the current mode; it indexes level objects,
    /// spawn points, GameTimer times and the saved progress keys.
    /// </summary>
    public int level_num;

    /// <summary>
    /// The three language copies of the parking progress bar; SliderValue writes all three and
    /// GameComplete tests them against 0.8.
    /// </summary>
    public Slider parking_slider,parking_slider_chin, parking_slider_turk;

    public GameObject park_slider,park_slider_chin,park_slider_turk;

    public GameObject wrong_parking_img_eng,wrong_parking_img_chin,wrong_parking_img_turk;

    /// <summary>
    /// Update puts the green sprite on all three fills while the English slider is above 0.65, and
    /// the blue one otherwise.
    /// </summary>
    public Sprite green_parkIMG, blue_parkIMG;
    public Image fill,fill_chin, fill_turk;

    /// <summary>
    /// Static and reset to 0 in Start. Update copies it into the last MyRewindFloat slot while
    /// recording and reads it back while rewinding, so a rewind also rewinds the count.
    /// </summary>
    public static float checkpoint_counts;

    /// <summary>
    /// Set by GameComplete; Update handles completion once and then clears it. It is mirrored in
    /// MyRewindBool[2] the same way as the checkpoint count.
    /// </summary>
    public bool is_gameComplete;

    /// <summary>
    /// Set when the timer reaches zero so the time-out block in Update runs only once;
    /// videoComplete clears it again.
    /// </summary>
    public bool is_gameOver;

    public GameObject[] levels;

    public float total_checkpoints;

    public GameObject complete_cirlce_eng,complete_cirlce_chin,complete_circle_turk;

    /// <summary>
    /// 0, 1 or 2 from the saved Language key; chooses which copy of panels, stars, wheel, help and
    /// images is used. Any other value makes those per-language methods show nothing.
    /// </summary>
    public int language;

    public GameObject[] enable_language;

    /// <summary>
    /// showStarsOnUI turns on the first N of the current language's array, where N comes from
    /// LevelRanking.setStar, so N must not exceed the array length of 3.
    /// </summary>
    public GameObject[] english_stars = new GameObject[3];
    public GameObject[] chinese_stars = new GameObject[3];
    public GameObject[] turkish_stars = new GameObject[3];

    /// <summary>
    /// Per-language panel sets switched by index in ActivatingPanels: 0 is shown while playing, 1
    /// on pause, 2 on completion, 3 on failure together with LevelFail, 5 on time-out and 7 for
    /// help.
    /// </summary>
    public GameObject[] panels_english;
    public GameObject[] panels_chinese;
    public GameObject[] panels_turkish;

    /// <summary>
    /// Circle fills for the reward countdown, driven by deactiveRewardPanel.
    /// </summary>
    public Image reward_blueCircle_eng,reward_blueCircle_chin,reward_blueCircle_turk;
    public Text[] reward_countdown;
    /// <summary>
    /// Fill images and texts for the rewind-window countdown in activeCollision, one per language.
    /// </summary>
    public Image[] rewind_option;
    public Text[] rewind_option_countdown;

    /// <summary>
    /// Both are ten-second countdowns shown as fill = time * 0.1, so 10 s fills fully and 4.5 s
    /// gives 0.45; each is reset to 10 when it runs out.
    /// </summary>
    private float rewind_option_time = 10f, panel_time = 10f;

    /// <summary>
    /// While true, Update calls deactiveRewardPanel each frame to run the reward countdown; set on
    /// time-out and cleared when that countdown ends or a video completes.
    /// </summary>
    public bool is_collision;

    /// <summary>
    /// Seconds left in the level; Update lowers it only while hold_gametimer is true.
    /// </summary>
    public float game_timer;
	public Text[] game_timer_text;
    public bool hold_gametimer;

	/// <summary>
	/// Difficulty 0, 1 or 2 from the saved LevelMode; it picks the game_modes child, the spawn
	/// parent, the progress key (LevelBeginner, LevelAdvance, LevelPro) and the target-time
	/// percentage.
	/// </summary>
	public int game_mode;

	public GameObject[] game_modes,show_clock;

    /// <summary>
    /// ActivatingRewardPanel offers the reward panel only when this is true; the video callbacks
    /// set and clear it.
    /// </summary>
    public bool is_videoLoad;

    public GameObject[] help;

    /// <summary>
    /// Help page shown, kept in 0..3 by the HelpRight and HelpLeft buttons with wrap-around.
    /// </summary>
    public int help_index;
   
    public Text[] target_time_text;

    public float target_time;

    public Text[] your_time_text;

    public LevelRanking level_ranking;

    /// <summary>
    /// Static; while true and PlayerCollision.can_collide is false, Update runs the rewind-window
    /// countdown. Set by the RewardedPlay button and cleared when that window ends.
    /// </summary>
    public static bool is_active_collision;

    public VehicleController vehicle_controller;
    public SteeringWheel[] wheel;
    public GameObject[] steer_buttons;
    /// <summary>
    /// Tilt steering reads only element 0, while the sensitivity buttons change every element.
    /// </summary>
    public Slider[] sesitivity;
    public GameObject[] btn_car_slection;
    /// <summary>
    /// Written by the steering button handlers; the vehicle itself receives the value through
    /// steerInput.
    /// </summary>
    public float steering_value;

    /// <summary>
    /// Set on completion; once true, activeCollision no longer returns to the play panel when its
    /// countdown ends.
    /// </summary>
    private bool is_parking;

    public AudioSource audio_source;
    public Sprite sound_on;
    public Sprite sound_off;
    /// <summary>
    /// The field and the saved Sound key use opposite values: field 1 and key 0 both mean muted.
    /// </summary>
    public int sound;

    public Button[] btn_sound;

    /// <summary>
    /// Paired by index, so alllevelscomplete must be at least as long as simplelevelcomplete.
    /// </summary>
    public GameObject[] simplelevelcomplete, alllevelscomplete;

    /// <summary>
    /// Update calls this with false every frame unless the rewind window is running, so the clock
    /// shows only during that window.
    /// </summary>
    public void ShowClock(bool val)
	{
		for(int i=0; i < show_clock.Length; i++)
		{
            show_clock[i].SetActive(val);
        }
	}

    public void videoLoaded()
    {
        is_videoLoad = true;
    }

    /// <summary>
    /// Reward video callback. If the time had run out, the player gets 10 more seconds on the play
    /// panel (0), the objects are unfrozen and the timer restarts. Otherwise panel 6 is shown.
    /// </summary>
    public void videoComplete()
    {
        vehicle_controller.gameObject.GetComponent<VehicleAudio>().enabled = true;
        is_collision = false;
        is_gameOver = false;
        panel_time = 10f;
        if(game_timer <= 0)
        {
            game_timer = 10f;
            ActivatingPanels(0);
            RewindManager.UnfreezeAll();
            hold_gametimer = true;
        }
        else
        {
            ActivatingPanels(6);
        }
    }

    /// <summary>
    /// Clearing the flag makes the next ActivatingRewardPanel go straight to the failure panel.
    /// </summary>
    public void videoFail()
    {
        is_videoLoad = false;
    }

    /// <summary>
    /// Asks the ad wrapper to prepare the reward video and interstitial before they are needed, and
    /// unfreezes rewindable objects before Start sets up the level.
    /// </summary>
    void Awake()
    {
        MoPubAds.requestRewardVideo(MoPubAds._HeyZappVideoRewardId);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        RewindManager.UnfreezeAll();
    }

    /// <summary>
    /// The argument is not read; the car selection buttons are shown only when level_num is 1, 3, 5
    /// or 7 and hidden otherwise.
    /// </summary>
    void showCarSelection(int val)
    {
        if(level_num == 1 || level_num == 3 || level_num == 5 || level_num == 7)
        {
            for(int i = 0 ; i < btn_car_slection.Length ; i++)
            {
                btn_car_slection[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < btn_car_slection.Length; i++)
            {
                btn_car_slection[i].SetActive(false);
            }
        }
    }


    /// <summary>
    /// Mode and level must be set before the car, because activatingPlayerCars places it at the
    /// spawn point for level_num. GameTimer also needs level_num for the time limit below.
    /// </summary>
    void Start ()
    {
		language = PlayerPrefs.GetInt ("Language");
		game_mode = PlayerPrefs.GetInt ("LevelMode");

		activatingGameMode (game_mode);
		activatingLevels (game_mode);
		activatingPlayerCars (PlayerPrefs.GetInt ("SelectedCar"),game_mode,level_num);

        // Only the root for the saved language stays active.
        for(int i=0 ; i < enable_language.Length ; i++)
        {
            if(i == language)
            {
                enable_language[i].SetActive(true);
            }
            else
            {
                enable_language[i].SetActive(false);
            }
        }

		ShowClock (false);

        park_slider.SetActive (false);
        park_slider_chin.SetActive(false);
        park_slider_turk.SetActive(false);

        // The goal count is the number of children under the object tagged CheckPoints.
        total_checkpoints = GameObject.FindGameObjectWithTag ("CheckPoints").transform.childCount;
        ActivatingPanels (0);
        is_collision = false;
        game_timer = GetComponent<GameTimer> ().gameTimer (level_num);
        hold_gametimer = true;
        is_gameOver = false;
        is_gameComplete = false;
        level_ranking = GetComponent<LevelRanking>();
        is_active_collision = false;
        // Reapplies the saved steering choice, which also writes the same value back to
        // PlayerPrefs.
        activatingSteers(PlayerPrefs.GetInt("SteerValue"));
        checkpoint_counts = 0;
        vehicle_controller.gameObject.GetComponent<VehicleAudio>().enabled = true;
	}

    /// <summary>
    /// Only the current language's copy is changed.
    /// </summary>
    public void WrongParkIMGShow(bool val)
    {
        if (language == 0)
        {
            wrong_parking_img_eng.SetActive(val);
        }
        else
        if (language == 1)
        {
            wrong_parking_img_chin.SetActive(val);
        }
        else
        if (language == 2)
        {
            wrong_parking_img_turk.SetActive(val);
        }
    }

    /// <summary>
    /// Unlike SliderValue, this writes only the English slider and does not check completion.
    /// </summary>
    public void calculateParkValue(float val)
    {
        parking_slider.value = val;
    }

    public void EnableParkSlider(bool val)
    {
        park_slider.SetActive(val);
        park_slider_chin.SetActive(val);
        park_slider_turk.SetActive(val);
    }

    public void EnableCompleteCircle(bool val)
    {
        if (language == 0)
        {
            complete_cirlce_eng.SetActive(val);
        }
        else
        if (language == 1)
        {
            complete_cirlce_chin.SetActive(val);
        }
        else
        if (language == 2)
        {
            complete_circle_turk.SetActive(val);
        }
    }

    /// <summary>
    /// Writes all three copies and then checks for completion right away.
    /// </summary>
    public void SliderValue(float val)
    {
        parking_slider.value = val;
        parking_slider_chin.value = val;
        parking_slider_turk.value = val;
        GameComplete();
    }

    /// <summary>
    /// Any copy above 0.8 counts, so 0.85 completes the level while exactly 0.8 does not. It only
    /// brakes and raises the flag; Update does the rest on its next frame.
    /// </summary>
    public void GameComplete()
    {
        if (parking_slider.value > 0.8f || parking_slider_chin.value > 0.8f || parking_slider_turk.value > 0.8f)
        {
            vehicle_controller.brakeInput = 1f;
            is_gameComplete = true;
        }
    }

    /// <summary>
    /// 0 shows the steering buttons, 1 shows the wheels and 2 (tilt) shows neither. Both loops
    /// index steer_buttons and wheel with one array's length, so the two must be the same length.
    /// The choice is saved because Update rereads the key every frame.
    /// </summary>
    public void activatingSteers(int value)
    {
        if(value == 0)
        {
            PlayerPrefs.SetInt("SteerValue",0);
            for(int i = 0; i < steer_buttons.Length; i++)
            {
                steer_buttons[i].SetActive(true);
                wheel[i].gameObject.SetActive(false);
            }
        }
        else
        if(value == 1)
        {
            PlayerPrefs.SetInt("SteerValue", 1);
            for (int j = 0; j < wheel.Length; j++)
            {
                wheel[j].gameObject.SetActive(true);
                steer_buttons[j].SetActive(false);
            }
        }
        else
        if (value == 2)
        {
            PlayerPrefs.SetInt("SteerValue", 2);
            for (int j = 0; j < wheel.Length; j++)
            {
                steer_buttons[j].SetActive(false);
                wheel[j].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// "Right" sets full right (1) and "Left" full left (-1); any other string changes nothing.
    /// </summary>
    public void getSteerValue(string value)
    {
        if(value == "Right")
        {
            steering_value = 1f;
            vehicle_controller.steerInput = 1f;
        }
        else
        if(value == "Left")
        {
            steering_value = -1f;
            vehicle_controller.steerInput = -1f;
        }
    }

    /// <summary>
    /// Centres the vehicle's steering, but stores the passed value in steering_value.
    /// </summary>
    public void pointerUp(float value)
    {
        steering_value = value;
        vehicle_controller.steerInput = 0f;
    }

	/// <summary>
	/// With wheel steering (1), the current language's wheel gives the input. With tilt (2), the
	/// input is acceleration.x * sensitivity * 2, so a 0.3 tilt with sensitivity 0.5 gives 0.3.
	/// With buttons (0), steerInput is left to getSteerValue and pointerUp.
	/// </summary>
	void Update ()
    {
        if (language == 0)
        {
            if (PlayerPrefs.GetInt("SteerValue") == 1)
            {
                vehicle_controller.steerInput = wheel[0].GetClampedValue();
            }
            else if (PlayerPrefs.GetInt("SteerValue") == 2)
            {
                vehicle_controller.steerInput = Input.acceleration.x * sesitivity[0].value * 2;
            }
        }
        else if (language == 1)
        {
            if (PlayerPrefs.GetInt("SteerValue") == 1)
            {
                vehicle_controller.steerInput = wheel[1].GetClampedValue();
            }
            else if (PlayerPrefs.GetInt("SteerValue") == 2)
            {
                vehicle_controller.steerInput = Input.acceleration.x * sesitivity[0].value * 2;
            }
        }
        else if (language == 2)
        {
            if (PlayerPrefs.GetInt("SteerValue") == 1)
            {
                vehicle_controller.steerInput = wheel[2].GetClampedValue();
            }
            else if (PlayerPrefs.GetInt("SteerValue") == 2)
            {
                vehicle_controller.steerInput = Input.acceleration.x * sesitivity[0].value * 2;
            }
        }

        // While recording, the count and completion flag are written into RewindManager's slots;
        // during a rewind they are read back, so they move with the rewound scene.
        if (!RewindManager.RewindStarted)
        {
            RewindManager.MyRewindFloat[RewindManager.MyRewindFloat.Length - 1] = checkpoint_counts;
            RewindManager.MyRewindBool[2] = is_gameComplete;
        }
        else
        {
            checkpoint_counts = RewindManager.MyRewindFloat[RewindManager.MyRewindFloat.Length - 1];
            is_gameComplete = RewindManager.MyRewindBool[2];
        }

        if (parking_slider.value > 0.65f)
        {
            fill.overrideSprite = green_parkIMG;
            fill_chin.overrideSprite = green_parkIMG;
            fill_turk.overrideSprite = green_parkIMG;
        }
        else
        {
            fill.overrideSprite = blue_parkIMG;
            fill_chin.overrideSprite = blue_parkIMG;
            fill_turk.overrideSprite = blue_parkIMG;
        }

        // Once every checkpoint is passed, parking counting is enabled and the object tagged
        // LookTarget gets ParkPointer, repeated every frame after that.
        if (checkpoint_counts >= total_checkpoints)
        { 
            CheckParking.can_count = true;
            GameObject.FindGameObjectWithTag("LookTarget").SendMessage("ParkPointer");
        }

        if (is_collision)
        {
            deactiveRewardPanel();
        }

        // The rewind window runs while collisions are switched off after RewardedPlay; in every
        // other frame the clock is hidden.
        if (PlayerCollision.can_collide == false && is_active_collision == true)
        {
            Debug.Log("5555555");
            activeCollision();
        }
        else
        {
            ShowClock(false);
        }

        if (hold_gametimer)
        {
            game_timer -= Time.deltaTime;
        }

        // Runs once per time-out because is_gameOver stays set. It freezes the scene, shows panel
        // 5 and starts the reward countdown through is_collision. It also stops the timer, rearms
        // the rewind window at 10 s and re-enables collisions.
        if (game_timer <= 0 && !is_gameOver && !is_gameComplete)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            RewindManager.FreezeAll();
            game_timer = 0f;
            ActivatingPanels(5);
            is_collision = true;
            is_gameOver = true;
            hold_gametimer = false;
            rewind_option_time = 10;
            PlayerCollision.can_collide = true;
        }
        else
        {
            // Example: 75.4 s gives minutes "01" and seconds "15", which displays as 01:15; 119.98 s
            // gives 01:59.
            string minutes = Mathf.Floor(game_timer / 60).ToString("00");
            string seconds = Mathf.Floor(game_timer % 60).ToString("00");
            gameTimerText(string.Format("{0:0}:{1:00}", minutes, seconds));
        }

        // The flag is cleared at the end of this block so completion is handled once. Progress
        // only advances when the level played is the furthest one unlocked; replaying an earlier
        // level returns early, before either completion variant is picked.
        if (is_gameComplete)
        {
            is_parking = true;
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
            Camera.main.SendMessage("LevelComplete");
            ActivatingPanels(2);
            passTimer(game_timer);
            showStarsOnUI();
            hold_gametimer = false;
            vehicle_controller.gameObject.transform.parent.BroadcastMessage("doPause");
            is_gameComplete = false;

            // Example: with LevelBeginner at 4, finishing level 4 saves 5 and shows the simple
            // variant; finishing level 9 saves 10 and shows the all-levels variant; finishing
            // level 3 returns.
            if (game_mode == 0)
            {

                if (level_num < PlayerPrefs.GetInt("LevelBeginner"))
                {
                    return;
                }
                else
                    if (level_num == PlayerPrefs.GetInt("LevelBeginner") && PlayerPrefs.GetInt("LevelBeginner") <= 9)
                {
                    PlayerPrefs.SetInt("LevelBeginner", level_num + 1);
                    showCarSelection(PlayerPrefs.GetInt("LevelBeginner"));
                    // Once progress reaches 10, the last level done, the all-levels-complete variant
                    // is shown instead of the normal one.
                    if(PlayerPrefs.GetInt("LevelBeginner") >= 10)
                    {
                        showAllLevelComp();
                    }
                    else
                    {
                        showsimplevelcomp();
                    }
                }
            }
            else if (game_mode == 1)
            {

                if (level_num < PlayerPrefs.GetInt("LevelAdvance"))
                {
                    return;
                }
                else
                    if (level_num == LevelSelection.current_levels_adv && PlayerPrefs.GetInt("LevelAdvance") <= 9)
                {
                    PlayerPrefs.SetInt("LevelAdvance", level_num + 1);
                    showCarSelection(PlayerPrefs.GetInt("LevelAdvance"));
                    if (PlayerPrefs.GetInt("LevelAdvance") >= 10)
                    {
                        showAllLevelComp();
                    }
                    else
                    {
                        showsimplevelcomp();
                    }
                }
            }

            else if (game_mode == 2)
            {
                if (level_num < PlayerPrefs.GetInt("LevelPro"))
                {
                    return;
                }
                else
                    if (level_num == PlayerPrefs.GetInt("LevelPro") && PlayerPrefs.GetInt("LevelPro") <= 9)
                {
                    PlayerPrefs.SetInt("LevelPro", level_num + 1);
                    showCarSelection(PlayerPrefs.GetInt("LevelPro"));
                    if (PlayerPrefs.GetInt("LevelPro") >= 10)
                    {
                        showAllLevelComp();
                    }
                    else
                    {
                        showsimplevelcomp();
                    }
                }} 
        }
	}

	/// <summary>
	/// Dispatches UI button names; each name is tested separately. Pause sets timeScale to 0, and
	/// every resume or scene change sets it back to 1 so play is not left frozen.
	/// </summary>
	public void commonBtnEvents(string name)
	{
		if (name == "Pause")
		{
			Time.timeScale = 0;
            ActivatingPanels(1);
		}
		if (name == "MainMenu")
		{
			Time.timeScale = 1;
			Application.LoadLevel ("MainMenu");
		}
        if (name == "Restart")
        {
            Time.timeScale = 1;
            Application.LoadLevel(Application.loadedLevel);
        }
        if (name == "Resume")
        {
            Time.timeScale = 1;
            ActivatingPanels(0);
        }
        if (name == "LevelSelection")
        {
            Time.timeScale = 1;
            Application.LoadLevel("LevelSelection");
        }

        if (name == "Close")
        {
            Time.timeScale = 1;
        }
        if (name == "WatchVideo")
        {
            MoPubAds.showRewardVideo(MoPubAds._HeyZappVideoRewardId);
        }
        if (name == "Help")
        {
            ActivatingPanels(7);
        }
        if (name == "HelpCross")
        {
            ActivatingPanels(1);
        }
        // Both help buttons wrap the page between 0 and 3 and then show only the matching child of
        // the current language's help object.
        if(name == "HelpRight")
        {
            help_index++;
            if(help_index > 3)
            {
                help_index = 0;
            }
            for (int i = 0; i < help[language].transform.childCount; i++)
            {
                if (i == help_index)
                {
                    help[language].transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    help[language].transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
        if (name == "HelpLeft")
        {
            help_index--;
            if (help_index < 0)
            {
                help_index = 3;
            }
        for (int i = 0; i < help[language].transform.childCount; i++)
        {
            if (i == help_index)
            {
                help[language].transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                help[language].transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
        if (name == "PauseCross")
        {
            Time.timeScale = 1;
            ActivatingPanels(0);
        }
        // Declining the reward ends the level like the reward countdown running out: panel 4 if
        // time ran out, otherwise the failure panel with LevelFail and vehicle audio off.
        if(name == "RewardedClose")
        {
            if(game_timer <= 0)
            {
                ActivatingPanels(4);
                passTimer(game_timer);
            }
            else
            {
                vehicle_controller.gameObject.GetComponent<VehicleAudio>().enabled = false;
                Camera.main.SendMessage("LevelFail");
                Debug.Log("1111111111");
                ActivatingPanels(3);
                passTimer(game_timer);
            }
        }
        // Rewind runs while the button is held; RewardedRewindUp freezes the scene again on
        // release.
        if(name == "RewardedRewind")
        {
            RewindManager.UnfreezeAll();
            RewindManager.StartRewind();
        }
        if (name == "RewardedRewindUp")
        {
            RewindManager.FreezeAll();
            RewindManager.StopRewind();
        }
        // Resumes play and opens the rewind window: collisions off plus is_active_collision makes
        // Update run activeCollision and show the clock.
        if (name == "RewardedPlay")
        {
            RewindManager.UnfreezeAll();
            PlayerCollision.can_collide = false;
            is_active_collision = true;
            ShowClock(true);
            ActivatingPanels(0);
            hold_gametimer = true;
        }

        // Right adds 0.08 to each slider and left subtracts 0.076.
        if(name == "sensivity_right")
        {
            for(int i = 0 ; i < sesitivity.Length; i++)
            {
                if(sesitivity[i].value > 1)
                {
                    sesitivity[i].value = 1;
                }
                else
                if (sesitivity[i].value < 0)
                {
                    sesitivity[i].value = 0;
                }
                sesitivity[i].value = sesitivity[i].value + 0.08f;
            }
        }

        if (name == "sensivity_left")
        {
            for (int i = 0; i < sesitivity.Length; i++)
            {
                sesitivity[i].value = sesitivity[i].value - 0.076f;
            }
        }

        // Copies the saved progress for all three modes into LevelSelection, then loads the
        // Loading scene after one second through WaitComp.
        if(name == "LevelComplete")
        {
            LevelSelection.current_levels_beg = PlayerPrefs.GetInt("LevelBeginner");
            LevelSelection.current_levels_adv = PlayerPrefs.GetInt("LevelAdvance");
            LevelSelection.current_levels_pro = PlayerPrefs.GetInt("LevelPro");
            StartCoroutine(WaitComp(1f));
        }

        // The numbered buttons open store pages for other apps.
        if(name == "1")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.galvetra.downhill.snow.busdriver");
        }
        if (name == "2")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.galvetra.car.transporter.truck.driver");
        }
        if (name == "3")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.galvetra.city.zoo.animal.rescue.truck");
        }

        if (name == "RateUs")
        {
            AGameUtils.rateUsLink();
        }

        if (name == "CarSelection")
        {
            Application.LoadLevel("CarSelection");
        }
    }

    IEnumerator WaitComp(float wait)
    {
        yield return new WaitForSeconds(wait);
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Shows the given index in the current language's set and hides all others; an index outside
    /// the array hides them all.
    /// </summary>
    public void ActivatingPanels(int panel)
    {
        if(language == 0)
        {
            for (int i = 0; i < panels_english.Length; i++)
            {

                if (i == panel)
                {
                    panels_english[i].SetActive(true);
                }
                else
                {
                    panels_english[i].SetActive(false);
                }
            }
        }
        else
        if(language == 1)
        {
            for (int i = 0; i < panels_chinese.Length; i++)
            {
                
                if (i == panel)
                {
                    panels_chinese[i].SetActive(true);
                }
                else
                {
                    panels_chinese[i].SetActive(false);
                }
            }
        }
        else
        if (language == 2)
        {
            for (int i = 0; i < panels_turkish.Length; i++)
            {
                if (i == panel)
                {
                    panels_turkish[i].SetActive(true);
                }
                else
                {
                    panels_turkish[i].SetActive(false);
                }
            }
        }

    }

    /// <summary>
    /// Indexes all three sets with the English length, so the three arrays must be the same length.
    /// </summary>
    public void deactivateAllPanels()
    {
            for (int i = 0; i < panels_english.Length; i++)
            {
                panels_chinese[i].SetActive(false);
                panels_english[i].SetActive(false);
                 panels_turkish[i].SetActive(false);
            }
    }

    /// <summary>
    /// Stops the timer. If a video is loaded, shows panel 5 in the current language; otherwise
    /// sends LevelFail and shows the failure panel in all three copies. The time texts are filled
    /// either way.
    /// </summary>
    public void ActivatingRewardPanel()
    {
        hold_gametimer = false;
        deactivateAllPanels();
        if (is_videoLoad)
        {
            if (language == 0)
            {
                panels_english[5].SetActive(true);
            }
            else
            if (language == 1)
            {
                panels_chinese[5].SetActive(true);
            }
            else
            if (language == 2)
            {
                panels_turkish[5].SetActive(true);
            }
        }
        else
        {
                Camera.main.SendMessage("LevelFail");
                vehicle_controller.gameObject.GetComponent<VehicleAudio>().enabled = false;
                panels_chinese[3].SetActive(true);
                panels_english[3].SetActive(true);
                panels_turkish[3].SetActive(true);
        }
        passTimer(game_timer);
    }

    /// <summary>
    /// Counts down the reward offer: at 6.7 s the circles fill to 0.67 and the texts read "6". When
    /// it ends, shows panel 4 if the level timer is out, otherwise the failure panel with an
    /// interstitial. Then it clears is_collision and rearms 10 s.
    /// </summary>
    void deactiveRewardPanel()
    {
        panel_time -= Time.deltaTime;
        if (panel_time > 0)
        {
            reward_blueCircle_eng.fillAmount = panel_time * 0.1f;
            reward_blueCircle_chin.fillAmount = panel_time * 0.1f;
            reward_blueCircle_turk.fillAmount = panel_time * 0.1f;
            reward_countdown[0].text = ((int)panel_time).ToString();
            reward_countdown[1].text = ((int)panel_time).ToString();
            reward_countdown[2].text = ((int)panel_time).ToString();
        }
        else
        {
            if (game_timer <= 0)
            {
                ActivatingPanels(4);
                passTimer(game_timer);
            }
            else
            {
                Camera.main.SendMessage("LevelFail");
                MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                vehicle_controller.gameObject.GetComponent<VehicleAudio>().enabled = false;
                ActivatingPanels(3);
                passTimer(game_timer);
            }
            is_collision = false;
            panel_time = 10f;
        }
    }

    /// <summary>
    /// Counts down the rewind window the same way as the reward offer. When it ends, it restores
    /// the play panel and collisions and rearms 10 s, unless the level was completed.
    /// </summary>
    void activeCollision()
    {
        rewind_option_time -= Time.deltaTime;
        if (rewind_option_time > 0)
        {
            rewind_option[0].fillAmount = rewind_option_time * 0.1f;
            rewind_option[1].fillAmount = rewind_option_time * 0.1f;
            rewind_option[2].fillAmount = rewind_option_time * 0.1f;
            rewind_option_countdown[0].text= ((int)rewind_option_time).ToString();
            rewind_option_countdown[1].text = ((int)rewind_option_time).ToString();
            rewind_option_countdown[2].text = ((int)rewind_option_time).ToString();
        }
        else
        {
            if (!is_parking)
            {
                ActivatingPanels(0);
                PlayerCollision.can_collide = true;
                is_active_collision = false;
                rewind_option_time = 10f;
            }
        }
    }

    /// <summary>
    /// Writes the same text to every timer label.
    /// </summary>
    public void gameTimerText(string val)
    {
        for(int i = 0; i < game_timer_text.Length; i++)
        {
            game_timer_text[i].text = val;
        }
    }

    /// <summary>
    /// Same as the RewardedRewind button; stopRewind below matches RewardedRewindUp.
    /// </summary>
    public void startRewind()
    {
        RewindManager.UnfreezeAll();
        RewindManager.StartRewind();
    }

    public void stopRewind()
    {
        RewindManager.FreezeAll();
        RewindManager.StopRewind();
    }

	/// <summary>
	/// Only the root for the chosen mode stays active.
	/// </summary>
	public void activatingGameMode(int val)
	{
		for(int i=0; i < game_modes.Length; i++)
		{
			if(i == val)
			{
				game_modes [i].SetActive (true);
			}
			else
			{
				game_modes [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// Fills levels from the mode root's children, so levels must be at least as long as that child
	/// count. Only the child at level_num stays active.
	/// </summary>
	public void activatingLevels(int index)
    {
        if (index == 0)
        {
            level_num = LevelSelection.current_levels_beg;
            for (int i = 0; i < game_modes[index].transform.childCount; i++)
            {
                levels[i] = game_modes[index].transform.GetChild(i).gameObject;

                if (i == level_num)
                {
                    levels[i].SetActive(true);
                }
                else
                {
                    levels[i].SetActive(false);
                }
            }
        }
        else
        if (index == 1)
        {
            level_num = LevelSelection.current_levels_adv;
            for (int i = 0; i < game_modes[index].transform.childCount; i++)
            {
                levels[i] = game_modes[index].transform.GetChild(i).gameObject;

                if (i == level_num)
                {
                    levels[i].SetActive(true);
                }
                else
                {
                    levels[i].SetActive(false);
                }
            }
        }
        else
        if (index == 2)
        {
            level_num = LevelSelection.current_levels_pro;
            for (int i = 0; i < game_modes[index].transform.childCount; i++)
            {
                levels[i] = game_modes[index].transform.GetChild(i).gameObject;

                if (i == level_num)
                {
                    levels[i].SetActive(true);
                }
                else
                {
                    levels[i].SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// Activates the chosen car and hides the others. It makes the car the driven vehicle, sets the
	/// camera follow target, distance and height for car indices 0 to 4, and moves the car to spawn
	/// point level_no under the mode's parent. Other indices keep the previous camera values.
	/// </summary>
	public void activatingPlayerCars(int car_index,int difficulty_mode , int level_no)
	{
		GameObject p_car = null;
		for(int i=0 ; i < player_cars.Length ; i++)
		{
			if(i == car_index)
			{
				player_cars [i].SetActive (true);
				vehicle_controller = player_cars [i].GetComponent<VehicleController> ();
				p_car = player_cars [i];
                Camera.main.GetComponent<SmoothFollow>().target = cam_tar[i].transform;
                if(i == 0)
				{
					Camera.main.GetComponent<SmoothFollow>().distance = 7.26f;
					Camera.main.GetComponent<SmoothFollow>().height = 2f;
				}
				else
				if(i == 1)
				{
					Camera.main.GetComponent<SmoothFollow>().distance = 7.3f;
					Camera.main.GetComponent<SmoothFollow>().height = 2f;
				}
				else
				if(i == 2)
				{
					Camera.main.GetComponent<SmoothFollow>().distance = 6.67f;
					Camera.main.GetComponent<SmoothFollow>().height = 1.54f;
				}
				else
				if(i == 3)
				{
                        Camera.main.GetComponent<SmoothFollow>().distance = 6.78f;
						Camera.main.GetComponent<SmoothFollow>().height = 2f;
                }
				else
				if(i==4)
				{
					Camera.main.GetComponent<SmoothFollow>().distance = 6.36f;
					Camera.main.GetComponent<SmoothFollow>().height = 1.7f;
				}
				p_car.transform.position = player_car_pos [difficulty_mode].transform.GetChild (level_no).transform.position;
				p_car.transform.rotation = player_car_pos [difficulty_mode].transform.GetChild (level_no).transform.rotation;
			}
			else
			{
				player_cars [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// The target is 60, 70 or 80 percent of the level time for modes 0, 1 and 2: a 120 s level in
	/// mode 1 gives 84 s, shown as 01:24. The given time is formatted the same way, and
	/// your_time_text must be as long as target_time_text.
	/// </summary>
	public void passTimer(float m_your_timer)
	{
		float level_time = GetComponent<GameTimer> ().gameTimer(level_num);
		for(int i=0 ; i < target_time_text.Length ; i++)
		{
			if(game_mode == 0)
			{
				string target_minutes = Mathf.Floor ((level_time*60 / 100) / 60).ToString ("00");
				string target_seconds = Mathf.Floor ((level_time*60 / 100) % 60).ToString ("00");
				target_time_text [i].text = string.Format("{0:0}:{1:00}",target_minutes,target_seconds);
			}
			else
			if(game_mode == 1)
			{
				string target_minutes = Mathf.Floor ((level_time*70 / 100) / 60).ToString ("00");
				string target_seconds = Mathf.Floor ((level_time*70 / 100) % 60).ToString ("00");
				target_time_text [i].text = string.Format("{0:0}:{1:00}",target_minutes,target_seconds);
			}
			else
			if(game_mode == 2)
			{
				string target_minutes = Mathf.Floor ((level_time*80 / 100) / 60).ToString ("00");
				string target_seconds = Mathf.Floor ((level_time*80 / 100) % 60).ToString ("00");
				target_time_text [i].text = string.Format("{0:0}:{1:00}",target_minutes,target_seconds);
			}

			string minutes = Mathf.Floor (m_your_timer / 60).ToString ("00");
			string seconds = Mathf.Floor (m_your_timer % 60).ToString ("00");
			your_time_text [i].text = string.Format("{0:0}:{1:00}",minutes,seconds);
		}
	}

	/// <summary>
	/// Stars are only switched on here, never off.
	/// </summary>
	public void showStarsOnUI()
	{
		int i = level_ranking.setStar (game_mode, level_num,game_timer);
		if(language == 0)
        {
			for(int j=0 ; j < i ; j++)
			{
				english_stars [j].SetActive (true);
			}
		}
		else
		if(language == 1)
		{
			for(int j=0 ; j < i ; j++)
			{
				chinese_stars [j].SetActive (true);
			}
		}
		else
		if(language == 2)
		{
			for(int j=0 ; j < i ; j++)
			{
				turkish_stars [j].SetActive (true);
			}
		}
	}

	/// <summary>
	/// Pressing sets full forward or reverse throttle; releasing either button sets it back to 0.
	/// </summary>
	public void carControls(string name)
    {
		if (name == "Race")
        {
            vehicle_controller.throttleInput = 1;
        }
        if (name == "RaceUp")
        {
            vehicle_controller.throttleInput = 0;
        }
        if (name == "Reverse")
        {
            vehicle_controller.throttleInput = -1;
        }
        if (name == "ReverseUp")
        {
            vehicle_controller.throttleInput = 0;
        }
    }

    /// <summary>
    /// Toggles mute and updates the first three sound buttons to match.
    /// </summary>
    public void soundCheck()
    {
        if (sound == 0)
        {
            audio_source.mute = true;
            sound = 1;
            PlayerPrefs.SetInt("Sound", 0);
            for (int i = 0; i < 3; i++)
            {
                btn_sound[i].image.sprite = sound_off;
            }
        }
        else if (sound == 1)
        {
            audio_source.mute = false;
            sound = 0;
            PlayerPrefs.SetInt("Sound", 1);
            for (int i = 0; i < 3; i++)
            {
                btn_sound[i].image.sprite = sound_on;
            }
        }
    }

    public void showsimplevelcomp()
    {
        for(int i = 0; i < simplelevelcomplete.Length; i++)
        {
            simplelevelcomplete[i].SetActive(true);
            alllevelscomplete[i].SetActive(false);
        }
    }

    public void showAllLevelComp()
    {
        for (int i = 0; i < simplelevelcomplete.Length; i++)
        {
            simplelevelcomplete[i].SetActive(false);
            alllevelscomplete[i].SetActive(true);
        }
    }
}
