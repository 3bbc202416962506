/*
 * Turns a remaining time into a 0 to 3 star rating for each difficulty mode, saves it in
 * PlayerPrefs, and lets star displays read it back through getStar. Each threshold is a share of a
 * limit taken from the GameTimer on the same object, which Start caches, so setStar must not run
 * before Start.
 */
using UnityEngine;

public class LevelRanking : MonoBehaviour {

	GameTimer game_timer;

	void Start () {
	
		game_timer = GetComponent<GameTimer>();
	}

	/// <summary>
	/// The key is the mode digit followed by the level, so mode 0, level 5 gives "05". A rating of
	/// one or more overwrites the stored count, while zero stores nothing. The limit uses the level
	/// stored in LevelSelection for the mode, not the level argument.
	/// </summary>
	public int setStar(int mode, int level, float current_time)
	{
		if(mode == 0)
		{
			// For Beginner, if gameTimer gives 100, a time of 60 or more earns 3 stars, 50 earns 2
			// and 30 earns 1.
			if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_beg) * 60)/100)
			{

				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),3);
				return 3;
			}
			else if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_beg) * 50)/100)
			{

				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),2);
				return 2;
			}
			else if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_beg) * 30)/100)
			{

				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),1);
				return 1;
			}
			else
			{
				return 0;
			}
			
		}
		else if(mode == 1)
		{
			// Advanced compares the time left with its own shares of the limit. If gameTimer gives
			// 100: 70 or more is 3 stars, 55 is 2, 45 is 1.
			if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_adv) * 70)/100)
			{

				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),3);
				return 3;
			}
			else if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_adv) * 55)/100)
			{

				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),2);
				return 2;
			}
			else if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_adv) * 45)/100)
			{

				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),1);
				return 1;
			}
			else
			{
				return 0;
			}
			
		}
		else if(mode == 2)
		{
			if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_pro) * 80)/100)
			{
				
				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),3);
				return 3;
			}
			else if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_pro) * 60)/100)
			{
				
				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),2);
				return 2;
			}
			else if(current_time >= (game_timer.gameTimer(LevelSelection.current_levels_pro) * 50)/100)
			{
				
				PlayerPrefs.SetInt(mode.ToString()+level.ToString(),1);
				return 1;
			}
			else
			{
				return 0;
			}
			
		}
		return 0;
		
	}
	/// <summary>
	/// Modes outside 0 to 2 and keys never saved both give 0.
	/// </summary>
	public int getStar(int mode, int level)
	{
		if(mode == 0)
		{
			return PlayerPrefs.GetInt(mode.ToString()+level.ToString());
			
		}
		else if(mode == 1)
		{
			return PlayerPrefs.GetInt(mode.ToString()+level.ToString());
			
		}
		else if(mode == 2)
		{
			return PlayerPrefs.GetInt(mode.ToString()+level.ToString());
			
		}
		return 0;
	}
	
	
}
