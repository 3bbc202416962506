// Stand-in for the EVP vehicle package: the controller holds the inputs the scripts set; there is
// no vehicle physics here.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour
	{
		public float steerInput;
		public float throttleInput;
		public float brakeInput;
	}

	public class VehicleAudio : MonoBehaviour { }
}
