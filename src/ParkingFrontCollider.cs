/*
 * Works as the front sensor of the pair: entering a FrontPark zone shows the wrong-parking image,
 * and entering a BackPark zone enables the slider and starts ParkingValue scoring. Either case
 * also sets the back sensor's flag, so the pair reacts once.
 */
using UnityEngine;

public class ParkingFrontCollider : MonoBehaviour {

    public GameManager game_manager;
    public bool is_check;

    public ParkingBackCollider park_backCollider;
	void Start () 
	{
        game_manager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>();
        is_check = false;
	}


    /// <summary>
    /// Nothing happens while CheckParking.can_count is false.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "FrontPark" && !is_check && CheckParking.can_count)
        {
            game_manager.WrongParkIMGShow(true);
            park_backCollider.is_check = true;   
            is_check = true;
        }
        if (col.tag == "BackPark" && !is_check && CheckParking.can_count)
        {
            game_manager.EnableParkSlider(true);
            park_backCollider.is_check = true;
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
