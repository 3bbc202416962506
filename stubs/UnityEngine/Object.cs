// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform and the two attributes the scripts use. Messages are found by name, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// True for any non-null reference; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active_self = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.objects.Add(this);
		}

		public bool activeSelf { get { return active_self; } }

		public bool activeInHierarchy
		{
			get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { active_self = value; }

		public bool CompareTag(string value) { return tag == value; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Exists(c => r.type.IsInstanceOfType(c))) AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			// Unity's serializer gives scene objects empty arrays, never null ones.
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType.IsArray && f.GetValue(c) == null)
					f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
			components.Add(c);
			if (c is MonoBehaviour m) Player.behaviours.Add(m);
			return c;
		}

		/// <summary>
		/// Calls the named method on each MonoBehaviour here; with no receiver it only logs.
		/// </summary>
		public void SendMessage(string method, object value = null)
		{
			if (!Player.Send(this, method, value))
				Debug.Log("SendMessage " + method + " has no receiver on " + name);
		}

		public void BroadcastMessage(string method, object value = null)
		{
			if (!Broadcast(method, value))
				Debug.Log("BroadcastMessage " + method + " has no receiver on " + name);
		}

		bool Broadcast(string method, object value)
		{
			bool found = Player.Send(this, method, value);
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if (child.activeSelf) found |= child.Broadcast(method, value);
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag(string value)
		{
			// Returns null for a tag that matches nothing, where Unity throws for a tag that is
			// not defined.
			return Player.objects.Find(o => o.activeInHierarchy && o.tag == value);
		}

		public static GameObject Find(string value)
		{
			// Matches the whole name only; Unity also accepts a path with slashes such as
			// "Parent/Child".
			return Player.objects.Find(o => o.activeInHierarchy && o.name == value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
		public void BroadcastMessage(string method, object value = null) { gameObject.BroadcastMessage(method, value); }
		public bool CompareTag(string value) { return gameObject.tag == value; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) { Player.StartCoroutine(this, routine); }
	}

	public class Transform : Component
	{
		Vector3 local_position;
		Transform parent_transform;
		readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain world rotation, not combined with the parent's; in Unity a child turns with its
		/// parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Adds only the parent's position, ignoring its rotation and scale, which Unity
			// applies.
			get { return parent_transform == null ? local_position : parent_transform.position + local_position; }
			set { local_position = parent_transform == null ? value : value - parent_transform.position; }
		}

		public Vector3 localPosition { get { return local_position; } set { local_position = value; } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Transform parent { get { return parent_transform; } set { SetParent(value); } }

		/// <summary>
		/// Keeps the world position, as Unity does by default.
		/// </summary>
		public void SetParent(Transform value)
		{
			Vector3 world = position;
			if (parent_transform != null) parent_transform.children.Remove(this);
			parent_transform = value;
			if (value != null) value.children.Add(this);
			position = world;
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Turns forward (0,0,1) toward the target, with no roll.
		/// </summary>
		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			if (d.x == 0 && d.y == 0 && d.z == 0) return;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			rotation = Quaternion.Euler(pitch, yaw, 0);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
