/*
 * On the first hit with a Traffic-tagged object while can_collide is true, opens the reward panel
 * through GameManager, marks the collision and calls RewindManager.FreezeAll, and
 * GameManager.is_active_collision then blocks repeats.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour {

	public static bool can_collide;
	// Use this for initialization
	void Start () 
	{

		can_collide = true;

	}
	


	void OnCollisionEnter(Collision col)
	{

		if(col.gameObject.CompareTag("Traffic") && can_collide && !GameManager.is_active_collision)
		{

			GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>().ActivatingRewardPanel();
			GameObject.FindGameObjectWithTag("LevelManager").GetComponent<GameManager>().is_collision = true;
			GameManager.is_active_collision = true;
			RewindManager.FreezeAll();
			
		}

	}
}
