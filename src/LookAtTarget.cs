/*
 * Turns this object toward the current checkpoint, or toward the parking pointer once ParkPointer
 * runs. Start waits one second before collecting the children of the CheckPoints-tagged object,
 * and until then is_check stays false so the empty array is never indexed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LookAtTarget : MonoBehaviour {
	
	public Transform[] target;
	public Transform tar;
	public bool is_check;
	int index;
	public bool is_set;

	void Start () {

		is_check = false;
		is_set = false;
		StartCoroutine(setTarget(1f));
		
	}
	
	IEnumerator setTarget(float wait)
	{
		yield return new WaitForSeconds(wait);
		target = new Transform[GameObject.FindGameObjectWithTag("CheckPoints").transform.childCount];
		for(int i=0;i<target.Length; i++)
			target[i] = GameObject.FindGameObjectWithTag("CheckPoints").transform.GetChild(i);

		is_check = true;

	}
	

	void Update () 

	{
		// Outside a rewind the two flags are written into RewindManager slots 0 and 1, and during
		// a rewind they are read back from those slots.
		if(!RewindManager.RewindStarted)
		{
			RewindManager.MyRewindBool[1] = is_check;
			RewindManager.MyRewindBool[0] = is_set;
		}
		else
		{
			is_set = RewindManager.MyRewindBool[0];
			is_check = RewindManager.MyRewindBool[1];
		}
		index = (int)GameManager.checkpoint_counts;
		if(GameManager.checkpoint_counts >= target.Length)
		{
			index = index - target.Length ;
		}
		if(is_check)
		{
			tar = target[index];
			transform.LookAt(tar);
		}
		if(is_set)
		{
			transform.LookAt(tar);
		}

	}
	public void ParkPointer()
	{
		is_check = false;
		is_set = true;
		tar = GameObject.FindGameObjectWithTag("ParkingPointer").transform;
	}
}
