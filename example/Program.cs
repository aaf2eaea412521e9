// The start: does the Unity player's part for the game's scripts. It builds the scenes, loads the main menu, and
// runs frames for the commands typed on standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

const float step = 0.02f;
const string help = "Commands: click OBJECT METHOD | tap [OBJECT] | walk OBJECT | wait SECONDS | hold KEY | release KEY | show OBJECT";
Scenes.Register();
// Saved values beside Example.dll; deleting the file starts as a fresh install.
EngineHost.KeepPrefs(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs"));
EngineHost.Load(0);
Console.WriteLine(help);
// A frame for the command, and one more after a scene load, so that the new scene has started.
void Frame()
{
	int level = Application.loadedLevel;
	EngineHost.Frame(step);
	if (Application.loadedLevel != level) EngineHost.Frame(step);
}
string line;
while (!EngineHost.quit && (line = Console.ReadLine()) != null)
{
	var words = line.Trim().Split(' ', 2);
	string verb = words[0], rest = words.Length > 1 ? words[1].Trim() : "";
	int cut = rest.LastIndexOf(' ');
	var named = EngineHost.Lookup(verb == "click" && cut > 0 ? rest[..cut] : rest);
	if (verb == "click" && named)
	{
		// A UI button wired to that method of the object's script.
		named.SendMessage(rest[(cut + 1)..]);
		Frame();
	}
	else if (verb == "tap" && (named || rest == ""))
	{
		EngineHost.Tap(named);
		Frame();
	}
	else if (verb == "walk" && named)
	{
		var player = GameObject.FindGameObjectsWithTag("Player").FirstOrDefault();
		var body = player ? player.GetComponent<Collider>() : null;
		var trigger = named.GetComponent<Collider>();
		if (body && body.enabled && named.activeInHierarchy && trigger && trigger.enabled) EngineHost.Trigger(named, body);
		else Console.WriteLine("The player can't walk into " + rest);
		Frame();
	}
	else if (verb == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) EngineHost.Run(seconds, step);
	else if (verb == "hold" || verb == "release") EngineHost.Hold(rest, verb == "hold");
	else if (verb == "show" && named) Show(named);
	else if (verb != "") Console.WriteLine(named || rest == "" ? help : "No object " + rest);
}
if (EngineHost.quit) Console.WriteLine("Quit");

static void Show(GameObject go)
{
	var t = go.transform;
	Console.WriteLine($"{go.name}: {(go.activeSelf ? "active" : "hidden")}, position {t.position}, scale {t.localScale}, rotation {t.eulerAngles}");
	foreach (var c in go.GetComponents<Component>().Where(c => !(c is Transform)))
	{
		string state = c switch
		{
			Animator a => (a.enabled ? "enabled " : "disabled ") + a,
			Camera cam => "rect " + cam.rect,
			AudioSource a => a.isPlaying ? "playing" : "not playing",
			tk2dSprite s => "color " + s.color,
			Behaviour b => b.enabled ? "enabled" : "disabled",
			BoxCollider box => (box.enabled ? "enabled" : "disabled") + ", size " + box.size,
			Renderer r => (r.enabled ? "enabled" : "disabled") + ", sorting order " + r.sortingOrder + ", offset " + r.sharedMaterial.GetTextureOffset("_MainTex"),
			ParticleSystem p => p.isPlaying ? "playing" : "not playing",
			Text text => "\"" + text.text + "\"",
			_ => ""
		};
		Console.WriteLine("  " + c.GetType().Name + ": " + state);
	}
}
