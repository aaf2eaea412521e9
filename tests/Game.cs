using System;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the scenes that the start builds, as its commands do.
static class Game
{
	public const float Step = 0.02f;

	public static void Load(int scene, params (string key, int value)[] prefs)
	{
		Scenes.Register();
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		EngineHost.Load(scene);
		EngineHost.Frame(Step);
	}

	public static GameObject O(string name) => EngineHost.Lookup(name);
	public static T C<T>(string name) => O(name).GetComponent<T>();
	public static Vector3 Pos(string name) => O(name).transform.position;
	public static Vector3 Scale(string name) => O(name).transform.localScale;
	public static void Wait(float seconds) => EngineHost.Run(seconds, Step);

	public static void Click(string name, string method)
	{
		O(name).SendMessage(method);
		EngineHost.Frame(Step);
	}

	public static void Tap(string name = null)
	{
		EngineHost.Tap(name == null ? null : O(name));
		EngineHost.Frame(Step);
	}

	public static void Walk(GameObject into)
	{
		EngineHost.Trigger(into, C<Collider>("Character-Platformer-01-Red"));
		EngineHost.Frame(Step);
	}

	public static GameObject Target => Array.Find(C<ReachPoint>("map").array, t => t.activeSelf);
	public static GameObject Worker => O("worker" + ReachPoint.number);

	// Loads a mission and reaches the chosen building.
	public static void Arrive(int scene, params (string, int)[] prefs)
	{
		Load(scene, prefs);
		Reach();
	}

	// Taps the phone and the map, and walks into the chosen building.
	public static void Reach()
	{
		Tap("Phone.2");
		Tap();
		Walk(Target);
		EngineHost.Frame(Step);
	}

	public static void Near(float expected, float actual) => Assert.Equal(expected, actual, 0.01f);
	public static void Near(Vector3 expected, Vector3 actual)
	{
		Near(expected.x, actual.x);
		Near(expected.y, actual.y);
		Near(expected.z, actual.z);
	}
}
