/*
 * Scores parking fit once a parking sensor sets is_calculate: each Park trigger entered adds 0.15
 * and each one left subtracts it, so three overlapped give 0.45, sent to the GameManager slider.
 */
using UnityEngine;

public class ParkingValue : MonoBehaviour {

    public static bool is_calculate;

    public GameManager game_manager;

    public static float current_value;

	// Use this for initialization
	void Start () 
    {
        game_manager = GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>();
        // Resets the statics, which would otherwise survive a scene reload.
        is_calculate = false;
        current_value = 0;
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (is_calculate)
        if (col.tag == "Park")
        {
            current_value += 0.15f;
            game_manager.SliderValue(current_value);
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (is_calculate)
            if (col.tag == "Park")
            {
                current_value -= 0.15f;
                game_manager.SliderValue(current_value);
            }
    }
}
