/*
 * Waits until the animator's time passes my_time_check, then loads scene "1" asynchronously, and
 * is_true keeps the load from starting again on later frames.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {


	public Animator anim;
	public bool is_true;

	public double my_time_check;
	void Awake()
	{
		MoPubAds.hideBanner();
	}

	IEnumerator loadGamePlay()
	{
		
		AsyncOperation async = Application.LoadLevelAsync("1");
		
		yield return async;
		
		Debug.Log("Loading complete");
		
	}



	void Update () 
	{

		if(!is_true && anim.GetTime () > my_time_check)
		{
			StartCoroutine(loadGamePlay());
			is_true = true;
			
		}
	}
}
