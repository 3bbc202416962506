/*
 * Shows a level's earned stars by reading the saved count for the current LevelMode and this
 * level, then activating that many leading child objects.
 */
using UnityEngine;

[RequireComponent(typeof(LevelRanking))]
public class LSShowStar : MonoBehaviour {
	
	LevelRanking level_ranking;
	public int level;
	int loop_range;
	public GameObject[] stars = new GameObject[3]; 

	void Start () {
	
		level_ranking = GetComponent<LevelRanking>();

		loop_range = level_ranking.getStar(PlayerPrefs.GetInt("LevelMode"),level);
		for(int i=0; i<loop_range; i++)
		{

			stars[i] = transform.GetChild(i).gameObject;
			stars[i].SetActive(true);
		}
		
	}
	
}
