// The host's side of the engine stand-in: what the Unity player does around the scripts. It registers and loads
// scenes, runs frames (Start, Update, taps, coroutines, LateUpdate, then a pending scene load), and hands in the
// user's input: a tap, a held key, the player walking into a trigger, how the viewer leaves an ad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int pending = -1, frame;
		internal static double time;
		internal static bool mouseDown;
		internal static HashSet<string> keys = new HashSet<string>();
		static readonly List<GameObject> taps = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static bool adReady = true;
		public static ShowResult adResult = ShowResult.Finished;
		public static string openedURL;
		public static bool quit;

		// Empties the engine: no scenes, objects, saved values or input, as when the player starts.
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) Object.Destroy(go);
			scenes.Clear(); PlayerPrefs.ints.Clear(); PlayerPrefs.file = null; keys.Clear(); taps.Clear();
			pending = -1; mouseDown = quit = false; adReady = true; adResult = ShowResult.Finished; openedURL = null;
			Screen.sleepTimeout = 0;
		}

		public static void Register(string name, Action build) => scenes.Add((name, build));

		// Saved values outlive the program in that file, as on a device: read now, written when one is set.
		public static void KeepPrefs(string path)
		{
			PlayerPrefs.file = path;
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path)) { int cut = line.LastIndexOf(' '); PlayerPrefs.ints[line[..cut]] = int.Parse(line[(cut + 1)..]); }
		}

		// Every object but the kept ones is destroyed, then the scene's code builds it anew.
		public static void Load(int index)
		{
			pending = -1;
			foreach (var go in objects.Where(o => !kept.Contains(o)).ToArray()) Object.Destroy(go);
			Application.loadedLevel = index;
			Console.WriteLine("Loaded scene " + index + " " + scenes[index].name);
			scenes[index].build();
		}

		// A prefab: an object outside the scene that the scripts copy.
		public static GameObject Asset(GameObject go) { objects.Remove(go); return go; }

		public static GameObject Lookup(string name) => objects.FirstOrDefault(o => o.name == name);

		public static void Tap(GameObject target = null) { mouseDown = true; if (target) taps.Add(target); }

		public static void Hold(string key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }

		// The physics' part: the collider enters that object's trigger.
		public static void Trigger(GameObject obj, Collider other) => obj.SendMessage("OnTriggerEnter", other);

		public static void Frame(float step)
		{
			frame++;
			time += step;
			Time.deltaTime = step;
			foreach (var mb in Behaviours().Where(b => !b.started)) { mb.started = true; Call(mb, "Start"); }
			foreach (var mb in Behaviours().Where(b => b.started)) Call(mb, "Update");
			foreach (var go in taps.ToArray()) if (go.activeInHierarchy) go.SendMessage("OnMouseDown");
			taps.Clear();
			foreach (var r in routines.ToArray()) if (routines.Contains(r) && r.frame < frame && time >= r.wake) { routines.Remove(r); Step(r); }
			foreach (var mb in Behaviours().Where(b => b.started)) Call(mb, "LateUpdate");
			mouseDown = false;
			if (pending >= 0) Load(pending);
		}

		public static void Run(float seconds, float step)
		{
			for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--) Frame(step);
		}

		// The enabled behaviours of active objects, read one at a time, so that what a script hides or
		// destroys on the way is passed over.
		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var go in objects.ToArray())
				foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray())
					if (go.activeInHierarchy && mb && mb.enabled) yield return mb;
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		// Finds a message by name whatever its access; an exception is logged and the frame goes on.
		internal static void Call(MonoBehaviour mb, string name, object value = null)
		{
			var key = (mb.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = mb.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}

		internal static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.WriteLine(e); return; }
			if (!more) return;
			r.frame = frame;
			r.wake = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}
	}
}
