/*
 * Pauses this NavMeshAgent while a Player-tagged collider is inside the trigger and resumes it
 * when that collider leaves.
 */
using UnityEngine;

public class StopItSelf : MonoBehaviour {
	
	public NavMeshAgent nav_mesh_agent;
	
	// Use this for initialization
	void Start () {
		
		//making variables
		nav_mesh_agent = GetComponent<NavMeshAgent>();
	}
	
	void OnTriggerEnter(Collider col) {
		
		if(col.CompareTag("Player"))
		{
			nav_mesh_agent.Stop();
			
		}
		
	}
	void OnTriggerExit(Collider col)
	{
		
		if(col.CompareTag("Player"))
		{
			nav_mesh_agent.Resume();
		}
		
	}
	
}
