// Stand-in for Unity's player: the frame loop (Player), scene loading (Application), Time, Input,
// PlayerPrefs (in memory), Debug, AsyncOperation and WaitForSeconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("example")]
[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine
{
	public static class Player
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;
		}

		static readonly List<string> scene_names = new List<string>();
		static readonly List<Action> scene_builders = new List<Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		internal static int pending = -1;
		public static bool quit;

		/// <summary>
		/// Adds a scene in build order; the builder creates its objects when it loads.
		/// </summary>
		public static void Register(string name, Action build)
		{
			scene_names.Add(name);
			scene_builders.Add(build);
		}

		public static string sceneName { get { return scene_names[Application.loadedLevel]; } }

		internal static int IndexOf(string name)
		{
			int index = scene_names.IndexOf(name);
			if (index < 0) throw new ArgumentException("Scene " + name + " is not registered");
			return index;
		}

		/// <summary>
		/// The root objects of the scene, in creation order.
		/// </summary>
		public static List<GameObject> Roots() { return objects.FindAll(o => o.transform.parent == null); }

		/// <summary>
		/// One frame of 0.02 s × Time.timeScale: a pending load, Awake, Start, Update, coroutines,
		/// LateUpdate.
		/// </summary>
		public static void Frame()
		{
			if (pending >= 0)
			{
				objects = new List<GameObject>();
				behaviours = new List<MonoBehaviour>();
				routines = new List<Routine>();
				Application.loadedLevel = pending;
				pending = -1;
				scene_builders[Application.loadedLevel]();
			}
			// Each frame counts a fixed 0.02 s scaled by timeScale, whereas Unity measures the
			// real time since the last frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			// Coroutines started during this frame resume in the next one at the earliest.
			Routine[] waiting = routines.ToArray();
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake", null);
				}
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			Each("Update");
			foreach (Routine r in waiting)
			{
				r.wait -= Time.deltaTime;
				if (r.wait > 0.0001f) continue;
				routines.Remove(r);
				Step(r);
			}
			Each("LateUpdate");
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Call(b, method, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Step(new Routine { owner = owner, body = body });
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext()) return;
			r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
			if (behaviours.Contains(r.owner)) routines.Add(r);
		}

		/// <summary>
		/// Calls the method, whatever its access, on every MonoBehaviour of the object; false when
		/// none has it.
		/// </summary>
		public static bool Send(GameObject target, string method, object value)
		{
			bool found = false;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour b && Call(b, method, value)) found = true;
			return found;
		}

		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static bool Call(MonoBehaviour b, string method, object value)
		{
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), method), out m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[(b.GetType(), method)] = m;
			}
			if (m != null)
			{
				ParameterInfo[] p = m.GetParameters();
				object[] args = p.Length == 0 ? null : new[] { value };
				try
				{
					m.Invoke(b, args);
				}
				catch (TargetInvocationException e)
				{
					// Unity logs the exception and goes on with the frame.
					Console.Error.WriteLine("error: " + b.GetType().Name + "." + method + ": " + e.InnerException);
				}
				return true;
			}
			return false;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Player.pending = Player.IndexOf(name); }

		public static void LoadLevel(int index) { Player.pending = index; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return new AsyncOperation();
		}

		/// <summary>
		/// Only prints "open: " and the URL, whereas Unity's OpenURL hands the address to the
		/// system to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

		/// <summary>
		/// Only raises the quit flag and frames keep running, whereas Unity's Quit closes the
		/// player.
		/// </summary>
		public static void Quit() { Player.quit = true; }
	}

	public class AsyncOperation { }

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		/// <summary>
		/// A settable field here, whereas in Unity acceleration is a read-only property filled from
		/// the device.
		/// </summary>
		public static Vector3 acceleration;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values stay in this dictionary only for the process, whereas Unity's PlayerPrefs saves
		/// them to disk.
		/// </summary>
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key, int default_value = 0)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : default_value;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine("log: " + message); }
	}
}
