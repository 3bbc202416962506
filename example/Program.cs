// The start of the game here: does Unity's part. It registers the five scenes, loads MainMenu and
// runs the commands typed on standard input (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Set by the first Start, so later calls, which load another scene, register the five scene
	/// builders only once.
	/// </summary>
	static bool is_registered;

	public static void Main()
	{
		Start("MainMenu");
		string line;
		// Stops at the end of input or once Player.quit is set, which Frames also checks between
		// frames.
		while (!Player.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>
	/// Loads the scene and runs its first frame.
	/// </summary>
	public static void Start(string scene)
	{
		// Uses the invariant culture for this thread and for new ones, so float.Parse,
		// Convert.ChangeType and the number formats in Show all read and write a dot: "0.5" parses
		// as a half on any system.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (!is_registered) Scenes.Register();
		is_registered = true;
		// Resets what an earlier scene or tilt command may have left behind: time scale, tilt and
		// the quit flag.
		Time.timeScale = 1;
		Input.acceleration = new Vector3(0, 0, 0);
		Player.quit = false;
		Application.LoadLevel(scene);
		// Runs the loaded scene's first frame before any command is read.
		Player.Frame();
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Player.quit; i++)
			Player.Frame();
	}

	/// <summary>
	/// Runs one command; those that act on the game are followed by one frame.
	/// </summary>
	public static void Run(string line)
	{
		// Splitting on spaces with empty entries dropped lets extra spaces pass, and a blank line
		// does nothing.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string arg1 = words.Length > 1 ? words[1] : null, arg2 = words.Length > 2 ? words[2] : null;
		switch (words[0])
		{
			case "frames": Frames(int.Parse(arg1)); return;
			// Divides by 0.02 and rounds to the nearest frame count, so wait 1.5 runs 75 frames.
			// Rounding keeps a quotient such as 14.9999 from being cut to 14.
			case "wait": Frames((int)Math.Round(float.Parse(arg1) / 0.02f)); return;
			// Passes the whole rest of the line, so names with spaces work: "show  Main Camera"
			// gives "Main Camera". Substring(5) drops "show" and one space, and Trim removes the
			// rest.
			case "show": Show(arg1 == null ? null : line.Trim().Substring(5).Trim()); return;
			case "prefs":
				foreach (var pref in PlayerPrefs.values) Console.WriteLine(pref.Key + " = " + pref.Value);
				return;
			case "gizmos":
				// Walks a copy, so objects created by a handler don't change the list being
				// enumerated.
				foreach (GameObject o in Player.objects.ToArray())
					if (o.activeInHierarchy) Player.Send(o, "OnDrawGizmos", null);
				return;
			case "quit": Player.quit = true; return;
			// These commands return without a frame when they fail; on success they break out to
			// the single frame below.
			case "press": if (!Press(arg1, arg2)) return; break;
			case "touch": if (!Contact(arg1, arg2, "OnTriggerEnter")) return; break;
			case "leave": if (!Contact(arg1, arg2, "OnTriggerExit")) return; break;
			case "hit": if (!Contact(arg1, arg2, "OnCollisionEnter")) return; break;
			case "tilt": Input.acceleration = new Vector3(float.Parse(arg1), 0, 0); break;
			case "drag":
				GameObject target = Named(arg1);
				if (target == null) return;
				if (target.GetComponent<Slider>() != null) target.GetComponent<Slider>().value = float.Parse(arg2);
				else if (target.GetComponent<SteeringWheel>() != null) target.GetComponent<SteeringWheel>().angle = float.Parse(arg2);
				else { Console.WriteLine(arg1 + " can't be dragged"); return; }
				break;
			default: Console.WriteLine("unknown command: " + words[0]); return;
		}
		// Runs one frame so the game reacts to the change before the next command is read.
		Frames(1);
	}

	static GameObject Named(string name)
	{
		// Find matches only objects active in the whole hierarchy; a null name prints the message
		// with nothing after it.
		GameObject o = name == null ? null : GameObject.Find(name);
		if (o == null) Console.WriteLine("no active object " + name);
		return o;
	}

	/// <summary>
	/// Calls the public method on the first active component that has it, as a button does.
	/// </summary>
	static bool Press(string method, string arg)
	{
		// Objects are searched in the order they were created and components in the order they
		// were added, so the first active match wins.
		foreach (GameObject o in Player.objects.ToArray())
		{
			if (!o.activeInHierarchy) continue;
			foreach (Component c in o.components.ToArray())
			{
				// The fallback matters because GetMethod throws on a null name.
				MethodInfo m = c.GetType().GetMethod(method ?? "", BindingFlags.Public | BindingFlags.Instance);
				// Skips methods declared on the engine classes themselves, such as SendMessage on
				// Component, so only methods of MonoBehaviour subclasses can be pressed.
				if (m == null || !m.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))) continue;
				ParameterInfo[] p = m.GetParameters();
				// Only the first parameter gets the argument, converted from text: for a method
				// taking an int, "press X 3" passes 3.
				m.Invoke(c, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType) });
				return true;
			}
		}
		Console.WriteLine("nothing active has " + method);
		return false;
	}

	/// <summary>
	/// Sends a trigger or collision message to both objects, when both colliders are enabled.
	/// </summary>
	static bool Contact(string name_a, string name_b, string message)
	{
		GameObject a = Named(name_a), b = Named(name_b);
		if (a == null || b == null) return false;
		Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
		if (ca == null || cb == null || !ca.enabled || !cb.enabled)
		{
			Console.WriteLine("no contact: " + name_a + " and " + name_b + " need enabled colliders");
			return false;
		}
		bool is_collision = message == "OnCollisionEnter";
		// Each side receives the other: a collision carries a Collision naming the other object,
		// and a trigger carries the other's Collider.
		Player.Send(a, message, is_collision ? new Collision { gameObject = b } : cb);
		Player.Send(b, message, is_collision ? new Collision { gameObject = a } : ca);
		return true;
	}

	static void Show(string name)
	{
		Console.WriteLine("scene " + Player.sceneName);
		if (name != null)
		{
			GameObject o = Named(name);
			if (o == null) return;
			// Where it stands, for what moves: cars, traffic, the camera, the arrow.
			Console.WriteLine("  at " + o.transform.position + " facing " + o.transform.eulerAngles.y.ToString("0.#"));
			Show(o, 1);
			return;
		}
		foreach (GameObject o in Player.Roots())
			Show(o, 1);
	}

	static void Show(GameObject o, int depth)
	{
		// Checking activeSelf is enough, because an inactive object stops the recursion and its
		// children are never reached.
		if (!o.activeSelf) return;
		string line = new string(' ', depth * 2) + o.name;
		Text text = o.GetComponent<Text>();
		Slider slider = o.GetComponent<Slider>();
		Image image = o.GetComponent<Image>();
		MeshRenderer renderer = o.GetComponent<MeshRenderer>();
		EVP.VehicleController car = o.GetComponent<EVP.VehicleController>();
		// An override sprite takes precedence over the image's own sprite.
		Sprite sprite = image == null ? null : image.overrideSprite ?? image.sprite;
		if (text != null) line += " \"" + text.text + "\"";
		if (slider != null) line += " value " + slider.value.ToString("0.##");
		if (sprite != null) line += " sprite " + sprite.name;
		// Fill is printed only when it is partial, below 1.
		if (image != null && image.fillAmount < 1) line += " fill " + image.fillAmount.ToString("0.##");
		if (renderer != null && renderer.material != null) line += " material " + renderer.material.name;
		if (car != null) line += " steer " + car.steerInput.ToString("0.##") + " throttle " + car.throttleInput + " brake " + car.brakeInput;
		Console.WriteLine(line);
		for (int i = 0; i < o.transform.childCount; i++)
			Show(o.transform.GetChild(i).gameObject, depth + 1);
	}
}
