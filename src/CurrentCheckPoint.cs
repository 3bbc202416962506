using UnityEngine;

public class CurrentCheckPoint : MonoBehaviour {
	public float mycheck_point;
	public bool is_true;
	public Material mat_green;
	public Material mat_yellow;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Each checkpoint keeps its own rewind slot, after the three of GameManager and LookAtTarget.
		if (!RewindManager.RewindStarted) {
			RewindManager.MyRewindBool [3 + (int)mycheck_point] = is_true;
		} else {
			is_true = RewindManager.MyRewindBool [3 + (int)mycheck_point];
		}

		// Only the checkpoint matching the current count is green and touchable; the others stay
		// yellow with their trigger off.
		if (mycheck_point == GameManager.checkpoint_counts) {
			GetComponent<BoxCollider> ().enabled = true;
			GetComponent<MeshRenderer> ().material = mat_green;
		}else {
			GetComponent<MeshRenderer> ().material = mat_yellow;
			GetComponent<BoxCollider> ().enabled = false;
		}
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player"&& !is_true) {
			Camera.main.SendMessage("GetCheckPoint");
			GameManager.checkpoint_counts ++;
			// The passed checkpoint is moved far away instead of being destroyed so its script
			// keeps running and can still restore state on rewind.
			gameObject.transform.position = new Vector3(1000,1000,1000);
			is_true = true;
		}
	}
}
