// Stand-in for Unity's built-in components and assets: Camera, AudioSource (prints what it plays),
// AudioClip, Sprite, Material, Collider, BoxCollider, Collision, MeshRenderer, Animator,
// NavMeshAgent (moves straight to its destination) and Gizmos (prints what it draws).
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The Camera of the first active object tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class Material : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool loop;
		public AudioClip clip;

		public void Play() { PlayOneShot(clip); }

		public void PlayOneShot(AudioClip value)
		{
			if (!mute && value != null) Console.WriteLine("sound: " + value.name);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class MeshRenderer : Component
	{
		public Material material;
	}

	public class Animator : MonoBehaviour
	{
		float time;

		void Update() { time += Time.deltaTime; }

		/// <summary>
		/// Seconds since its object became active.
		/// </summary>
		public double GetTime() { return time; }
	}

	public class NavMeshAgent : MonoBehaviour
	{
		public float speed = 3.5f;
		Vector3? destination;
		bool stopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			return true;
		}

		public void Stop() { stopped = true; }

		public void Resume() { stopped = false; }

		void Update()
		{
			if (stopped || destination == null) return;
			Vector3 to = destination.Value - transform.position;
			float left = Vector3.Distance(destination.Value, transform.position), step = speed * Time.deltaTime;
			transform.position = left <= step ? destination.Value : transform.position + to * (step / left);
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius)
		{
			Console.WriteLine("gizmo: sphere at " + center + " radius " + radius + " " + color);
		}
	}
}
