// Stand-in for the rewind package: the scripts write their state into the slots each frame; this
// records a copy a frame and, while rewinding, puts the newest copy back, one a frame.
using System.Collections.Generic;
using UnityEngine;

public class RewindManager : MonoBehaviour
{
	public static bool RewindStarted;
	public static float[] MyRewindFloat = new float[1];
	// Bool slots: 0-2 for LookAtTarget and GameManager, 3 and 4 for a level's two checkpoints, the
	// last for CheckParking.
	public static bool[] MyRewindBool = new bool[6];
	static bool is_recording, is_frozen;
	readonly Stack<(float[], bool[])> copies = new Stack<(float[], bool[])>();

	public static void StartRecord() { is_recording = true; }

	public static void StartRewind() { RewindStarted = true; }

	public static void StopRewind() { RewindStarted = false; }

	public static void FreezeAll() { is_frozen = true; }

	public static void UnfreezeAll() { is_frozen = false; }

	void LateUpdate()
	{
		if (RewindStarted)
		{
			if (copies.Count == 0) return;
			(float[] floats, bool[] bools) = copies.Pop();
			floats.CopyTo(MyRewindFloat, 0);
			bools.CopyTo(MyRewindBool, 0);
		}
		else if (is_recording && !is_frozen)
		{
			copies.Push(((float[])MyRewindFloat.Clone(), (bool[])MyRewindBool.Clone()));
		}
	}
}
