// Stand-in for the on-screen steering wheel control: holds the angle the user turned it to.
using System;
using UnityEngine;

public class SteeringWheel : MonoBehaviour
{
	public float angle;

	public float GetClampedValue() { return Math.Clamp(angle / 200f, -1f, 1f); }
}
