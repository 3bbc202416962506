// The five scenes, built in code when they load: the objects, tags, components and inspector
// values that the scripts read.
using System;
using System.Reflection;
using EVP;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>
	/// Sets the language order used for every per-language array built here: index 0 is English, 1
	/// Chinese and 2 Turkish, so panels[1] becomes panels_chinese.
	/// </summary>
	static readonly string[] languages = { "English", "Chinese", "Turkish" };

	public static void Register()
	{
		// Maps each scene name to the method that builds it; the play scene is named "1".
		Player.Register("MainMenu", MainMenuScene);
		Player.Register("LevelSelection", LevelSelectionScene);
		Player.Register("CarSelection", CarSelectionScene);
		Player.Register("Loading", LoadingScene);
		Player.Register("1", PlayScene);
	}

	/// <summary>
	/// A new object starts at the world origin, and SetParent keeps its world position, so an
	/// object made without coordinates stays at (0, 0, 0) whatever its parent. Objects made
	/// inactive are invisible to Find and FindGameObjectWithTag, which need activeInHierarchy.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.SetParent(parent.transform);
		if (tag != null) o.tag = tag;
		o.SetActive(active);
		return o;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject o = Make(name, parent);
		// Set after parenting, so x, y and z are world coordinates, not offsets from the parent.
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Each call makes a new object to hold the one component.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		// Makes a bare asset that has only its name, which is what gets printed when a sound plays
		// or Show lists a sprite or material.
		return new T { name = name };
	}

	static Button SoundButton(GameObject parent)
	{
		GameObject o = Make("Sound", parent);
		// The Image sits on the button's own object, where Button.image looks for it.
		o.AddComponent<Image>();
		return o.AddComponent<Button>();
	}

	static void MainMenuScene()
	{
		MainMenu menu = Make("MainMenu").AddComponent<MainMenu>();
		GameObject music = Make("ThemeMusic");
		menu.audio_source = music.AddComponent<AudioSource>();
		// The three theme clips follow the language order above.
		music.AddComponent<ThemeMusic>().theme_music = new[] { Asset<AudioClip>("theme_english"), Asset<AudioClip>("theme_chinese"), Asset<AudioClip>("theme_turkish") };
		menu.theme_music = music;
		menu.main_menu = Make("Main");
		menu.exit = Make("Exit");
		menu.settings = Make("Settings");
		menu.sound_on = Asset<Sprite>("sound_on");
		menu.sound_off = Asset<Sprite>("sound_off");
		menu.language_main_menu = new GameObject[3];
		menu.language_exit = new GameObject[3];
		menu.language_setting = new GameObject[3];
		menu.btn_sound = new Button[3];
		menu.txt_beg = new Text[3];
		menu.txt_advan = new Text[3];
		menu.txt_pro = new Text[3];
		// For each language, makes a panel named after it under Main, Exit and Settings; the Main
		// one also holds the three texts and a sound button.
		for (int i = 0; i < 3; i++)
		{
			GameObject main = menu.language_main_menu[i] = Make(languages[i], menu.main_menu);
			menu.language_exit[i] = Make(languages[i], menu.exit);
			menu.language_setting[i] = Make(languages[i], menu.settings);
			menu.txt_beg[i] = Add<Text>("Beginner", main);
			menu.txt_advan[i] = Add<Text>("Advance", main);
			menu.txt_pro[i] = Add<Text>("Pro", main);
			menu.btn_sound[i] = SoundButton(main);
		}
	}

	static void LevelSelectionScene()
	{
		LevelSelection selection = Make("LevelSelection").AddComponent<LevelSelection>();
		selection.Languages = new GameObject[3];
		// Holds ten locks per language, kept apart from the buttons and assigned to the three lock
		// fields at the end.
		GameObject[][] locks = { new GameObject[10], new GameObject[10], new GameObject[10] };
		for (int i = 0; i < 3; i++)
		{
			GameObject panel = selection.Languages[i] = Make(languages[i], selection.gameObject);
			for (int level = 0; level < 10; level++)
			{
				GameObject button = Make("Level" + level, panel);
				// Each level button carries its index, 0 to 9, and three stars that start
				// inactive.
				button.AddComponent<LSShowStar>().level = level;
				for (int star = 0; star < 3; star++)
					Make("Star" + star, button, false);
			}
			// Locks are made after all ten buttons, so they follow them among the panel's
			// children.
			for (int level = 0; level < 10; level++)
				locks[i][level] = Make("Lock" + level, panel);
		}
		selection.level_english = locks[0];
		selection.level_chinese = locks[1];
		selection.level_turkish = locks[2];
	}

	static void CarSelectionScene()
	{
		// Tagged MainCamera so Camera.main finds it.
		Make("Main Camera", null, true, "MainCamera").AddComponent<Camera>();
		GameObject root = Make("CarSelection");
		CarSelection selection = root.AddComponent<CarSelection>();
		selection.handle = Make("Handle", root);
		selection.title = new GameObject[3];
		for (int i = 0; i < 3; i++)
			selection.title[i] = Make("Title" + languages[i], root);
		selection.Cars = new GameObject[5];
		selection.camPos = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Car i sits at (4i, 0, 5), and its camera point is 3 further in x, 2 up and 5 further
			// in z: car 2 is at (8, 0, 5) and its point at (11, 2, 10).
			selection.Cars[i] = Make("Car" + i, root, i * 4, 0, 5);
			selection.camPos[i] = Make("CamPos" + i, root, i * 4 + 3, 2, 10);
		}
		selection.play = Make("Play", root);
		selection.lock_image = Make("Lock", root);
		selection.car_text = Add<Text>("CarText", root);
	}

	static void LoadingScene()
	{
		GameObject root = Make("Loading");
		Animator animator = root.AddComponent<Animator>();
		Loading loading = root.AddComponent<Loading>();
		loading.anim = animator;
		loading.my_time_check = 2;
	}

	/// <summary>
	/// Gives one value for each of the ten levels.
	/// </summary>
	static float[] Times(float seconds)
	{
		float[] times = new float[10];
		Array.Fill(times, seconds);
		return times;
	}

	static void PlayScene()
	{
		// The LevelManager tag lets the ad callbacks find this object.
		GameObject manager = Make("LevelManager", null, true, "LevelManager");
		GameTimer timer = manager.AddComponent<GameTimer>();
		// Each array gives every level the same value: 120, 100 and 80 in turn.
		timer.big_timer = Times(120);
		timer.advan_timer = Times(100);
		timer.pro_timer = Times(80);
		manager.AddComponent<LevelRanking>();
		GameManager game = manager.AddComponent<GameManager>();
		game.levels = new GameObject[10];

		GameObject camera = Make("Main Camera", null, true, "MainCamera");
		camera.AddComponent<Camera>();
		game.audio_source = camera.AddComponent<AudioSource>();
		camera.AddComponent<SoundMute>();
		PlaySound sound = camera.AddComponent<PlaySound>();
		sound.level_comp = Asset<AudioClip>("level_complete");
		sound.level_fail = Asset<AudioClip>("level_fail");
		sound.check_point = Asset<AudioClip>("check_point");
		sound.game_play = Asset<AudioClip>("game_play");
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		// The two damping fields are private, so they are set by reflection. If either name
		// changes, GetField returns null and SetValue throws.
		typeof(SmoothFollow).GetField("rotationDamping", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 3f);
		typeof(SmoothFollow).GetField("heightDamping", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(follow, 2f);

		// The creation order below sets the order in which Find, FindGameObjectWithTag and the
		// press command search.
		Make("RewindManager").AddComponent<RewindManager>();
		Cars(game);
		Levels(game);
		Make("Arrow", null, true, "LookTarget").AddComponent<LookAtTarget>();
		Traffic();
		Canvases(game);
	}

	static void Cars(GameManager game)
	{
		GameObject cars = Make("PlayerCars");
		game.player_cars = new GameObject[5];
		game.cam_tar = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// All five cars start active and tagged Player, so a lookup by that tag returns Car0
			// while Car0 is active.
			GameObject car = game.player_cars[i] = Make("Car" + i, cars, true, "Player");
			// A collider on each car lets the touch, leave and hit commands reach it.
			car.AddComponent<BoxCollider>();
			car.AddComponent<VehicleController>();
			car.AddComponent<VehicleAudio>();
			car.AddComponent<PlayerCollision>();
			// ParkingValue before CheckParking, so that leaving a zone takes its share off before
			// CheckParking stops the count.
			car.AddComponent<ParkingValue>();
			CheckParking check = car.AddComponent<CheckParking>();
			// Front sits at z 2 and Back at z -2 in world space, each with its own collider for
			// the parking scripts.
			GameObject front = Make("Front", car, 0, 0, 2), back = Make("Back", car, 0, 0, -2);
			front.AddComponent<BoxCollider>();
			back.AddComponent<BoxCollider>();
			check.park_front = front.AddComponent<ParkingFrontCollider>();
			check.park_back = back.AddComponent<ParkingBackCollider>();
			// The two parking colliders are linked to each other in both directions.
			check.park_front.park_backCollider = check.park_back;
			check.park_back.par_frontCollider = check.park_front;
			game.cam_tar[i] = Make("CamTarget", car, 0, 1, 0);
		}
	}

	static void Levels(GameManager game)
	{
		string[] modes = { "Beginner", "Advance", "Pro" };
		Material green = Asset<Material>("green"), yellow = Asset<Material>("yellow");
		game.game_modes = new GameObject[3];
		game.player_car_pos = new GameObject[3];
		for (int m = 0; m < 3; m++)
		{
			game.game_modes[m] = Make(modes[m]);
			for (int level = 0; level < 10; level++)
			{
				// Level roots are 100 apart in x per level and 1000 apart in z per mode. Advance
				// level 3 sits at (300, 0, 1000), its checkpoints at (300, 0, 1020) and (320, 0,
				// 1040), and its pointer at (280, 0, 1060).
				float x = level * 100, z = m * 1000;
				GameObject root = Make("Level" + level, game.game_modes[m], x, 0, z);
				GameObject points = Make("CheckPoints", root, true, "CheckPoints");
				for (int i = 0; i < 2; i++)
				{
					GameObject point = Make("CheckPoint" + i, points, x + i * 20, 0, z + 20 + i * 20);
					point.AddComponent<BoxCollider>();
					point.AddComponent<MeshRenderer>();
					CurrentCheckPoint current = point.AddComponent<CurrentCheckPoint>();
					// Index 0 or 1 within the level; every checkpoint shares the same green and
					// yellow materials.
					current.mycheck_point = i;
					current.mat_green = green;
					current.mat_yellow = yellow;
				}
				Make("ParkingPointer", root, true, "ParkingPointer").transform.position = new Vector3(x - 20, 0, z + 60);
				// The Park objects get no position, so they stay at the world origin; only their
				// tags and colliders are set.
				for (int i = 0; i < 6; i++)
					Make("Park" + i, root, true, "Park").AddComponent<BoxCollider>();
				Make("FrontPark", root, true, "FrontPark").AddComponent<BoxCollider>();
				Make("BackPark", root, true, "BackPark").AddComponent<BoxCollider>();
			}
		}
		// Spawns are made after all level roots, each mode in its own container.
		for (int m = 0; m < 3; m++)
		{
			game.player_car_pos[m] = Make("Spawns" + m);
			for (int level = 0; level < 10; level++)
				Make("Spawn" + level, game.player_car_pos[m], level * 100, 0, m * 1000 - 10).transform.rotation = Quaternion.Euler(0, level * 10, 0);
		}
	}

	static void Traffic()
	{
		GameObject waypoints = Make("Waypoints");
		// Lists the waypoints as x, z pairs on the ground; the traffic object starts on Point0 at
		// (30, 0, 0).
		float[,] points = { { 30, 0 }, { 30, 40 }, { 60, 40 }, { 60, 0 }, { 45, -10 } };
		for (int i = 0; i < 5; i++)
			Make("Point" + i, waypoints, points[i, 0], 0, points[i, 1]).AddComponent<MyGizmos>().size = 0.5f;
		GameObject traffic = Make("Traffic", null, true, "Traffic");
		traffic.transform.position = new Vector3(30, 0, 0);
		traffic.AddComponent<BoxCollider>();
		traffic.AddComponent<NavMeshAgent>();
		traffic.AddComponent<NewTrafficAi>().waypoint_container = waypoints;
		traffic.AddComponent<StopItSelf>();
	}

	static void Canvases(GameManager game)
	{
		// Makes eight panels per language, filled by index below: 0 holds the clock, steering and
		// parking display, 1 the sound button and sensitivity, 2 the completion stars and times, 5
		// the reward countdown and 7 the help pages. Panels 3, 4 and 6 stay empty.
		GameObject[][] panels = new GameObject[3][];
		game.enable_language = new GameObject[3];
		game.game_timer_text = new Text[3];
		game.steer_buttons = new GameObject[3];
		game.wheel = new SteeringWheel[3];
		game.show_clock = new GameObject[3];
		game.rewind_option = new Image[3];
		game.rewind_option_countdown = new Text[3];
		game.btn_sound = new Button[3];
		game.sesitivity = new Slider[3];
		game.target_time_text = new Text[3];
		game.your_time_text = new Text[3];
		game.simplelevelcomplete = new GameObject[3];
		game.alllevelscomplete = new GameObject[3];
		game.btn_car_slection = new GameObject[3];
		game.reward_countdown = new Text[3];
		game.help = new GameObject[3];
		// Collected per language in locals, then copied after the loop into the fields with their
		// per-language names.
		GameObject[] park_sliders = new GameObject[3], wrong_parks = new GameObject[3], circles = new GameObject[3];
		Image[] fills = new Image[3], reward_circles = new Image[3];
		GameObject[][] stars = new GameObject[3][];
		game.sound_on = Asset<Sprite>("sound_on");
		game.sound_off = Asset<Sprite>("sound_off");
		game.green_parkIMG = Asset<Sprite>("green_park");
		game.blue_parkIMG = Asset<Sprite>("blue_park");
		for (int c = 0; c < 3; c++)
		{
			GameObject canvas = game.enable_language[c] = Make(languages[c]);
			panels[c] = new GameObject[8];
			for (int p = 0; p < 8; p++)
				panels[c][p] = Make("Panel" + p, canvas);

			GameObject play = panels[c][0];
			game.game_timer_text[c] = Add<Text>("Clock", play);
			game.steer_buttons[c] = Make("Arrows", play);
			// The name carries the language index so the drag command can tell the three wheels
			// apart: "drag Wheel1 30" turns the Chinese one.
			game.wheel[c] = Add<SteeringWheel>("Wheel" + c, play);
			park_sliders[c] = Make("ParkSlider", play);
			// The Slider is on ParkSlider itself, so the fields below can read it with
			// GetComponent; its Fill image is a child.
			park_sliders[c].AddComponent<Slider>();
			fills[c] = Add<Image>("Fill", park_sliders[c]);
			// The wrong-parking image and the completion circle start inactive.
			wrong_parks[c] = Make("WrongPark", play, false);
			circles[c] = Make("CompleteCircle", play, false);
			game.show_clock[c] = Make("RewindClock", play);
			game.rewind_option[c] = Add<Image>("RewindFill", game.show_clock[c]);
			game.rewind_option_countdown[c] = Add<Text>("RewindCountdown", game.show_clock[c]);

			game.btn_sound[c] = SoundButton(panels[c][1]);
			// Named the same way as the wheels; the sensitivity starts at 0.5.
			game.sesitivity[c] = Add<Slider>("Sensitivity" + c, panels[c][1]);
			game.sesitivity[c].value = 0.5f;

			GameObject complete = panels[c][2];
			stars[c] = new GameObject[3];
			for (int s = 0; s < 3; s++)
				stars[c][s] = Make("Star" + s, complete, false);
			game.target_time_text[c] = Add<Text>("TargetTime", complete);
			game.your_time_text[c] = Add<Text>("YourTime", complete);
			// The result objects and the car selection button start inactive.
			game.simplelevelcomplete[c] = Make("Simple", complete, false);
			game.alllevelscomplete[c] = Make("AllComplete", complete, false);
			game.btn_car_slection[c] = Make("BtnCarSelection", complete, false);

			reward_circles[c] = Add<Image>("RewardCircle", panels[c][5]);
			game.reward_countdown[c] = Add<Text>("RewardCountdown", panels[c][5]);
			game.help[c] = panels[c][7];
			for (int page = 0; page < 4; page++)
				Make("Page" + page, panels[c][7], page == 0);
		}
		game.panels_english = panels[0];
		game.panels_chinese = panels[1];
		game.panels_turkish = panels[2];
		game.english_stars = stars[0];
		game.chinese_stars = stars[1];
		game.turkish_stars = stars[2];
		// Stores both the slider's object and its Slider component.
		game.park_slider = park_sliders[0];
		game.park_slider_chin = park_sliders[1];
		game.park_slider_turk = park_sliders[2];
		game.parking_slider = park_sliders[0].GetComponent<Slider>();
		game.parking_slider_chin = park_sliders[1].GetComponent<Slider>();
		game.parking_slider_turk = park_sliders[2].GetComponent<Slider>();
		game.fill = fills[0];
		game.fill_chin = fills[1];
		game.fill_turk = fills[2];
		game.wrong_parking_img_eng = wrong_parks[0];
		game.wrong_parking_img_chin = wrong_parks[1];
		game.wrong_parking_img_turk = wrong_parks[2];
		game.complete_cirlce_eng = circles[0];
		game.complete_cirlce_chin = circles[1];
		game.complete_circle_turk = circles[2];
		game.reward_blueCircle_eng = reward_circles[0];
		game.reward_blueCircle_chin = reward_circles[1];
		game.reward_blueCircle_turk = reward_circles[2];
	}
}
