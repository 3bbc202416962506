using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
    public class SmoothFollow : MonoBehaviour
    {
        [SerializeField] public Transform target;
		[SerializeField] private float rotationDamping;
        [SerializeField] 
		private float heightDamping;
		public float cam_value;
        [SerializeField] public float distance = 10.0f;
        [SerializeField] public float height = 5.0f;
        


		/// <summary>
		/// Degrees added to the target's yaw, rotating the camera around the car.
		/// </summary>
		public void CamChange(float value)
		{
			cam_value = value;
		}
		// Use this for initialization
		void Start ()
		{
		 
		}

        // Update is called once per frame
        void LateUpdate ()
        {
			// With no target the camera stays where it is.
			if (!target)
                return;

			// Calculate the current rotation angles
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;
			
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle+cam_value, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// The camera sits distance units behind the yaw only, so with distance 10 it is 10
			// units back on the ground plane. Height is applied separately.
			transform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			
			// Always look at the target
			transform.LookAt (target);
        }
    }
}
