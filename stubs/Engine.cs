// Stand-in for the Unity engine: the objects, components and static services that the game's scripts call,
// behaving as the engine does for them. Nothing is rendered, simulated or played aloud.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// A destroyed object reads as false and equals null, as in the engine.
		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => this == o as Object;
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>
		/// This destroys at once, taking the components and their coroutines with it, whereas Unity
		/// waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component c) { c.gameObject.components.Remove(c); c.destroyed = true; EngineHost.routines.RemoveAll(r => ReferenceEquals(r.owner, c)); }
			if (obj is GameObject go)
			{
				EngineHost.objects.Remove(go);
				EngineHost.kept.Remove(go);
				go.destroyed = true;
				foreach (var each in go.components) each.destroyed = true;
				EngineHost.routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
			}
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (var c in original.components.Where(c => !(c is Transform)))
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour mb) mb.awoken = mb.started = false;
				copy.Add(clone);
			}
			return copy;
		}

		public static void DontDestroyOnLoad(Object target) => EngineHost.kept.Add((GameObject)target);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		// A UI object's transform is its RectTransform.
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			EngineHost.objects.Add(this);
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (var t in components.Where(t => t != typeof(RectTransform))) AddComponent(t);
		}

		public bool activeSelf => active;
		/// <summary>
		/// There are no parents, so this is only the object's own flag.
		/// </summary>
		public bool activeInHierarchy => active && !destroyed;

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			// Awake runs only once per behaviour. OnEnable and OnDisable are never called here,
			// unlike Unity.
			if (value) foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) EngineHost.Awake(mb);
			else EngineHost.routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, this));
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type, true));

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (active && c is MonoBehaviour mb) EngineHost.Awake(mb);
			return c;
		}

		// Calls the method of that name, whatever its access, on every behaviour of the object.
		public void SendMessage(string methodName, object value = null)
		{
			// A behaviour that lacks the method is passed over silently, whereas Unity by default
			// logs an error that the message had no receiver.
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) EngineHost.Call(mb, methodName, value);
		}

		public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.active && o.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => EngineHost.objects.Where(o => o.active && o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		// Runs to the first yield now; the engine's frames run the rest.
		public void StartCoroutine(IEnumerator routine) => EngineHost.Step(new EngineHost.Routine { owner = this, body = routine });
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		// There is no parent hierarchy here: local values are world values.
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
	}

	public class RectTransform : Transform { }

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Material() { }
		public Material(Material source) { offsets = new(source.offsets); scales = new(source.scales); }
		public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
		public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
		public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var v) ? v : new Vector2(1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public Material sharedMaterial = new Material();
		Material own;
		// The first use gives this renderer its own copy of the shared material.
		public Material material => own ??= sharedMaterial = new Material(sharedMaterial);
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		public override string ToString() => string.Join(" ", bools.Select(b => b.Key + "=" + b.Value));
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
	}

	public class AudioClip : Object { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Random
	{
		internal static System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
	}

	public static class Input
	{
		/// <summary>
		/// Only the left button is ever down, and only during the frame in which a tap is handled.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && EngineHost.mouseDown;
		public static bool GetKey(string name) => EngineHost.keys.Contains(name);
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int>();
		// The file that keeps the values beyond the program, when the host names one.
		internal static string file;
		public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
		public static void SetInt(string key, int value)
		{
			ints[key] = value;
			// Every SetInt rewrites the whole file at once, whereas Unity saves on quit or on
			// PlayerPrefs.Save.
			if (file != null) File.WriteAllLines(file, ints.Select(p => p.Key + " " + p.Value));
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName => EngineHost.scenes[loadedLevel].name;
		// A load takes effect at the end of the frame.
		public static void LoadLevel(int index) => EngineHost.pending = index;
		/// <summary>
		/// An unknown name gives index -1, which sets nothing pending, so no scene loads. Unity
		/// logs an error instead.
		/// </summary>
		public static void LoadLevel(string name) => LoadLevel(EngineHost.scenes.FindIndex(s => s.name == name));
		/// <summary>
		/// No browser opens here: the URL is only kept and printed.
		/// </summary>
		public static void OpenURL(string url) { EngineHost.openedURL = url; Console.WriteLine("Opened " + url); }
		public static void Quit() => EngineHost.quit = true;
	}
}
