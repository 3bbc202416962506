/*
 * Stores per-mode level time limits and, in Start, copies the array for the saved LevelMode into
 * temp_arry.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {

    public int mode;
    public float[] big_timer,advan_timer,pro_timer,temp_arry;

	void Start () {
        mode = PlayerPrefs.GetInt("LevelMode");
        if (mode == 0)
        {
            temp_arry = (float[])big_timer.Clone();
        }
        else
        if (mode == 1)
        {
            temp_arry = (float[])advan_timer.Clone();
        }
        else
        if (mode == 2)
        {
            temp_arry = (float[])pro_timer.Clone();
        }
    }
	
	/// <summary>
	/// Indexes that copy directly by level, so Start must already have run.
	/// </summary>
	public float gameTimer(int level)
	{
		return temp_arry [level];
	}
}
