/*
 * One of a front and back sensor pair that judges a parking attempt once. When this back sensor
 * enters a BackPark zone the wrong-parking image shows, and entering a FrontPark zone enables the
 * parking slider and starts ParkingValue scoring.
 */
using UnityEngine;

public class ParkingBackCollider : MonoBehaviour {

    public GameManager game_manager;
    public bool is_check;

    public ParkingFrontCollider par_frontCollider;

	void Start () 
	{
        game_manager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>();
        is_check = false;
	}


    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "BackPark" && !is_check && CheckParking.can_count)
        {
            game_manager.WrongParkIMGShow(true); 
            // Setting both sensors' flags means only the first qualifying contact of either sensor
            // counts.
            is_check = true;
            par_frontCollider.is_check = true;
        }
        if (col.tag == "FrontPark" && !is_check && CheckParking.can_count)
        {
            game_manager.EnableParkSlider(true);
            par_frontCollider.is_check = true;
            is_check = true;
            ParkingValue.is_calculate = true;

        }
    }

    public void disableParkSlider()
    {
        game_manager.EnableParkSlider(false);
    }

    public void disableWrongPark()
    {
        game_manager.WrongParkIMGShow(false);
    }
}
