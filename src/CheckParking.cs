/*
 * Watches this object's trigger contact with Park-tagged colliders. It keeps the static can_count
 * flag in the last slot of the rewind bool array, writing it during play and reading it back
 * during rewind.
 */
using UnityEngine;

public class CheckParking : MonoBehaviour {
	public ParkingFrontCollider park_front;
	public ParkingBackCollider park_back;
	public static bool can_count; 
	// Use this for initialization
	void Start () {
		can_count = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!RewindManager.RewindStarted) {
			RewindManager.MyRewindBool [RewindManager.MyRewindBool.Length - 1] = can_count;
		} else {
			can_count= RewindManager.MyRewindBool [RewindManager.MyRewindBool.Length - 1];
		}
	}
	/// <summary>
	/// Leaving a space while counting turns off both ends' checks and the parking calculation;
	/// leaving hides the complete circle in either case.
	/// </summary>
	void OnTriggerExit (Collider col){
		if (col.tag == "Park" && can_count == true) {
			park_front.is_check=false;
			park_front.disableParkSlider();
			park_front.disableWrongPark();
			park_back.is_check=false;
			park_back.disableParkSlider();
			park_back.disableWrongPark();
			ParkingValue.is_calculate=false;
		}
		if(col.tag == "Park"){
			GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>().EnableCompleteCircle(false);
		}
	}
	void OnTriggerEnter (Collider col){
		if (col.tag == "Park" && can_count != true){
			Debug.Log("Robin");
			GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>().EnableCompleteCircle(true);
		}
	}
}
