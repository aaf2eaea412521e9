// Stand-in for iTween, a free Unity tweening asset: MoveTo, ScaleTo and RotateTo add a tween to the object,
// which the engine's frames run. Keys, in any case: x, y, z (an absent axis keeps its value), time (1 s when
// absent) or speed, delay, easetype, looptype, oncomplete and oncompletetarget.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine }
	public enum LoopType { none, pingPong }

	Hashtable args;
	int kind;
	float elapsed, duration = -1;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Add(target, args, 0);
	public static void ScaleTo(GameObject target, Hashtable args) => Add(target, args, 1);
	public static void RotateTo(GameObject target, Hashtable args) => Add(target, args, 2);

	static void Add(GameObject target, Hashtable args, int kind)
	{
		var tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
	}

	float Get(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	Vector3 Value
	{
		get => kind == 0 ? transform.position : kind == 1 ? transform.localScale : transform.eulerAngles;
		set { if (kind == 0) transform.position = value; else if (kind == 1) transform.localScale = value; else transform.eulerAngles = value; }
	}

	// The start is read once the delay is over; a turn takes the shorter way round.
	void Begin()
	{
		from = Value;
		to = new Vector3(Get("x", from.x), Get("y", from.y), Get("z", from.z));
		if (kind == 2) to = from + new Vector3(Turn(from.x, to.x), Turn(from.y, to.y), Turn(from.z, to.z));
		duration = args.ContainsKey("speed") ? (to - from).magnitude / Get("speed", 1) : Get("time", 1);
	}

	static float Turn(float a, float b)
	{
		float d = (b - a) % 360;
		return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float run = elapsed - Get("delay", 0);
		if (run < 0) return;
		if (duration < 0) Begin();
		float p = duration > 0 ? run / duration : 1;
		bool pingPong = args["looptype"] is LoopType loop && loop == LoopType.pingPong;
		if (!pingPong && p >= 1)
		{
			Value = to;
			Destroy(this);
			if (args["oncomplete"] is string message) (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
			return;
		}
		int leg = (int)p;
		p -= leg;
		if (leg % 2 == 1) p = 1 - p;
		if (args["easetype"] is EaseType ease && ease == EaseType.easeOutSine) p = (float)Math.Sin(p * Math.PI / 2);
		Value = from + (to - from) * p;
	}
}
