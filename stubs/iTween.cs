// Replacement of the iTween plug-in and its iTweenEvent component (not the real ones): the two
// tweens the scripts call, ScaleTo and MoveAdd, run linearly over game time in the frame loop,
// with the keys their callers pass (x, y, z, time, delay, ignoretimescale, looptype).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float delay, duration, elapsed;
	bool begun, ignoreTimeScale;
	string loop;
	Vector3 from, to, applied;

	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, "move", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		var values = new Hashtable();
		foreach (DictionaryEntry e in args) values[e.Key.ToString().ToLowerInvariant()] = e.Value;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = values;
		tween.delay = Number(values, "delay", 0);
		tween.duration = Number(values, "time", 1);
		tween.ignoreTimeScale = values["ignoretimescale"] is bool b && b;
		tween.loop = (values["looptype"] as string ?? "none").ToLowerInvariant();
	}

	static float Number(Hashtable values, string key, float fallback)
	{
		return values.ContainsKey(key) ? Convert.ToSingle(values[key]) : fallback;
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Host.frameTime : Time.deltaTime;
		if (delay > 0) { delay -= dt; return; }
		if (!begun)
		{
			begun = true;
			if (kind == "scale")
			{
				from = transform.localScale;
				to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
			}
			else to = new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
		}
		elapsed += dt;
		float progress = duration > 0 ? elapsed / duration : 1;
		bool finished = false;
		if (loop == "pingpong") { progress %= 2; if (progress > 1) progress = 2 - progress; }
		else if (loop == "loop") progress %= 1;
		else if (progress >= 1) { progress = 1; finished = true; }
		if (kind == "scale") transform.localScale = Vector3.Lerp(from, to, progress);
		else
		{
			Vector3 offset = to * progress;
			transform.Translate(offset - applied);
			applied = offset;
		}
		if (finished) Destroy(this);
	}
}

/// <summary>A named tween on an object, as a scene sets it up; the host adds the ones a job plays.</summary>
public class iTweenEvent : MonoBehaviour
{
	public string tweenName = "";
	/// <summary>"ScaleTo" or "MoveAdd" with its values; empty for an event that only records its plays.</summary>
	public string type = "";
	public Hashtable values = new Hashtable();
	/// <summary>How many times the event was played.</summary>
	public int plays;

	public static iTweenEvent GetEvent(GameObject obj, string name)
	{
		iTweenEvent found = obj.GetComponents<iTweenEvent>().FirstOrDefault(e => e.tweenName == name);
		if (found == null) throw new ArgumentException("No iTweenEvent named \"" + name + "\" on " + obj.name);
		return found;
	}

	public void Play()
	{
		plays++;
		if (type == "ScaleTo") iTween.ScaleTo(gameObject, values);
		else if (type == "MoveAdd") iTween.MoveAdd(gameObject, values);
	}
}
