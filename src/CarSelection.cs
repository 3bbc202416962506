/*
 * Drives a car-choice screen where one index picks one of five cars, steers the camera and a
 * slider handle toward that car each frame, and shows a lock or the play button from saved level
 * progress. Awake sets the starting index from the saved mode and progress. The arrow buttons then
 * wrap the index through 0 to 4 and refresh the label and lock state. Play stores the index before
 * loading the next scene.
 */
using UnityEngine;
using UnityEngine.UI;
	
public class CarSelection : MonoBehaviour {

	public GameObject handle;
	public GameObject[] title;
	/// <summary>
	/// Selected car index, kept from 0 to 4; camPos is read at this index, so it needs at least
	/// five entries.
	/// </summary>
	int count;
	public GameObject[] Cars;
	public GameObject[] camPos;
	public GameObject play;
	public GameObject lock_image;
	public int beginner_cars;
	public int advance_cars;
	public int pro_cars;
	/// <summary>
	/// Saved mode: 0, 1 or 2 picks which progress key is read; any other value skips both the
	/// starting index and the lock check.
	/// </summary>
	int level_mode;
	public Text car_text;
	/// <summary>
	/// Maps the index to its label; any index outside 0 to 4 leaves the text unchanged.
	/// </summary>
	void txtShow(){
		if(count == 0){
			car_text.text = "Level 1";
		}else if(count == 1){
			car_text.text = "Level 2";
		}else if(count == 2){
			car_text.text = "Level 4";
		}else if(count == 3){
			car_text.text = "Level 6";
		}else if(count == 4){
			car_text.text = "Level 8";
		}

	}
	/// <summary>
	/// A car is open when its index is at most half the saved level, rounded down. For example, a
	/// saved level of 5 gives 2, so indexes 0 to 2 show play and indexes 3 and 4 show the lock. A
	/// missing key reads as 0, leaving only the first car open.
	/// </summary>
	void carSelection(){
		if(level_mode == 0){
			if(count <= PlayerPrefs.GetInt("LevelBeginner")/2){
				lock_image.SetActive(false);
				play.SetActive(true);
			}else{
				lock_image.SetActive(true);
				play.SetActive(false);
			}
		}else if(level_mode == 1){
			if(count <= PlayerPrefs.GetInt("LevelAdvance")/2){
				lock_image.SetActive(false);
				play.SetActive(true);
			}else{
				lock_image.SetActive(true);
				play.SetActive(false);
			}
		}else if(level_mode == 2){
			if(count <= PlayerPrefs.GetInt("LevelPro")/2){
				lock_image.SetActive(false);
				play.SetActive(true);
			}else{
				lock_image.SetActive(true);
				play.SetActive(false);
			}
		}
	}
	void Awake () {
		Camera.main.transform.rotation =  Quaternion.Euler (new Vector3(26.61002f, 210f, 2.587677f));
		beginner_cars = PlayerPrefs.GetInt("BeginnerCar");
		advance_cars = PlayerPrefs.GetInt("AdvanceCar");
		pro_cars = PlayerPrefs.GetInt("ProCar");
		level_mode = PlayerPrefs.GetInt("LevelMode");
		// Starts on the highest open car: a saved level of 7 gives 3, while 10 or 11 give 5, which
		// has no car, so it is pulled back to 4.
		if(level_mode == 0){
			count = PlayerPrefs.GetInt("LevelBeginner")/2;
			if(count == 5){
				count = 4;
			}
		}else if(level_mode == 1){
			count = PlayerPrefs.GetInt("LevelAdvance")/2;
			if(count == 5){
				count = 4;
			}
		}else if(level_mode == 2){
			count = PlayerPrefs.GetInt("LevelPro")/2;
			if(count == 5){
				count = 4;
			}
		}
		for(int i=0;i<title.Length;i++){
			if(i == PlayerPrefs.GetInt("Language")){
				title[i].SetActive(true);
			}else{
				title[i].SetActive(false);
			}
		}
		txtShow();
		carSelection();
		MoPubAds.hideBanner();
		MoPubAds.showAd(MoPubAds._interstitialOnStartId);
	}
	public void btnRight () {
		count ++;
		if(count > 4){
			count = 0;
		}
		txtShow();
		carSelection();
	}

	public void btnLeft () {
		count--;
		if(count < 0){
			count = 4;
		}
		txtShow();
		carSelection();
	}
	void Update () {
		if(count == 5){
			Camera.main.transform.position = new Vector3(Mathf.Lerp(Camera.main.transform.position.x,camPos[4].transform.position.x,0.08f), 
			                                                        Mathf.Lerp(Camera.main.transform.position.y, camPos[4].transform.position.y, 0.08f),
			                                                        Mathf.Lerp(Camera.main.transform.position.z, camPos[4].transform.position.z, 0.08f));
		}else{
			// Moves the camera 8 percent of the remaining distance toward the chosen car's point
			// each frame, so it eases in and slows as it nears.
			Camera.main.transform.position = new Vector3(Mathf.Lerp(Camera.main.transform.position.x,camPos[count].transform.position.x,0.08f), 
			                                                        Mathf.Lerp(Camera.main.transform.position.y, camPos[count].transform.position.y, 0.08f),
			                                                        Mathf.Lerp(Camera.main.transform.position.z, camPos[count].transform.position.z, 0.08f));
		}
		// Eases the handle's x toward a fixed slot for each index in the same way, with y pinned
		// at 40.
		if(count == 0){
			handle.transform.localPosition = new Vector3(Mathf.Lerp(handle.transform.localPosition.x, -350, 0.08f),40,transform.position.z);
		}else if (count == 1){
            handle.transform.localPosition = new Vector3(Mathf.Lerp(handle.transform.localPosition.x, -172.5f, 0.08f), 40, transform.position.z);
		}else if (count == 2){
            handle.transform.localPosition = new Vector3(Mathf.Lerp(handle.transform.localPosition.x, 5.5f, 0.08f), 40, transform.position.z);
		}else if (count == 3){
            handle.transform.localPosition = new Vector3(Mathf.Lerp(handle.transform.localPosition.x, 185, 0.08f), 40, transform.position.z);
		}else if (count == 4){
            handle.transform.localPosition = new Vector3(Mathf.Lerp(handle.transform.localPosition.x, 365, 0.08f), 40, transform.position.z);
		}
		CarsPosionting (count);
	}


	/// <summary>
	/// Eases the chosen car's z toward 8 and every other car toward 5, using the frame time as the
	/// blend fraction.
	/// </summary>
	public void CarsPosionting(int val){
		for (int i=0;i<Cars.Length;i++){
			if(i == val){
				Cars[i].transform.position = new Vector3 (Cars[i].transform.position.x, 
				                                          Cars[i].transform.position.y,
				                                          Mathf.Lerp(Cars[i].transform.position.z, 8,Time.deltaTime));
			}else{
				Cars[i].transform.position = new Vector3 (Cars[i].transform.position.x, 
				                                          Cars[i].transform.position.y,
				                                          Mathf.Lerp(Cars[i].transform.position.z, 5,Time.deltaTime));
			}
		}
	}

	public void btnEvents(string name){
		if(name == "back"){
			Application.LoadLevel("MainMenu");
		}
		if(name == "play"){
			// Saves the index for the next scene to read; back leaves without saving.
			PlayerPrefs.SetInt("SelectedCar", count);
			Application.LoadLevel("Loading");
		}
	}
	
}
