/*
 * Steers a NavMeshAgent around a loop of waypoints, which are the children of waypoint_container
 * in sibling order. Start begins rewind recording and picks the first waypoint from
 * current_waypoint, dropping its fraction.
 */
using UnityEngine;

public class NewTrafficAi : MonoBehaviour {

	public NavMeshAgent nav_agent;
	public GameObject waypoint_container;
	public GameObject[] temp_target;
	public GameObject target;
	public float current_waypoint;
	
	void Start () 
	{
		RewindManager.StartRecord();
		nav_agent = GetComponent<NavMeshAgent>();
		temp_target = new GameObject[waypoint_container.transform.childCount];
		for(int i=0; i<temp_target.Length; i++)
		{
			temp_target[i] = waypoint_container.transform.GetChild(i).gameObject;
		}
		target = temp_target[(int)current_waypoint];
	
	}
	

	void Update () 
	{
		// With 5 children, reaching the last waypoint (4) moves the index to 5, which targets
		// waypoint 0 and resets to 0 on the next frame.
		if((int)current_waypoint >= temp_target.Length)
		{
			current_waypoint = 0;
		}
		float _waypointDist = Vector3.Distance(transform.position,temp_target[(int)current_waypoint].transform.position);
		// The index advances within 2 units, and the modulo below keeps the target in range on the
		// frame the index equals the count.
		if(_waypointDist <= 2f)
		{
			current_waypoint ++;
		}
		target = temp_target[(int)current_waypoint % temp_target.Length];
		nav_agent.SetDestination(target.transform.position);
	
	}
}
