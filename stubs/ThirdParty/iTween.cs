// Replacement for the iTween animation library (not the library itself): ScaleFrom and
// PunchPosition, each run frame by frame by an iTween component added to the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to, punch;
	float time, elapsed;
	bool isPunch;

	/// <summary>The scale jumps to the amount and eases back to what it was over the time.</summary>
	public static void ScaleFrom(GameObject target, Vector3 amount, float time)
	{
		iTween running = Find(target, false);
		Vector3 to = running != null ? running.to : target.transform.localScale;
		if (running != null) { running.finished = true; Destroy(running); }
		iTween tween = target.AddComponent<iTween>();
		tween.from = amount;
		tween.to = to;
		tween.time = time;
		target.transform.localScale = amount;
	}

	/// <summary>The object is pushed by the table's x, y and z and brought back over its time.</summary>
	public static void PunchPosition(GameObject target, Hashtable args)
	{
		iTween running = Find(target, true);
		Vector3 rest = running != null ? running.to : target.transform.localPosition;
		if (running != null) { running.finished = true; Destroy(running); }
		iTween tween = target.AddComponent<iTween>();
		tween.isPunch = true;
		tween.to = rest;
		tween.punch = new Vector3(Get(args, "x"), Get(args, "y"), Get(args, "z"));
		tween.time = args.ContainsKey("time") ? Get(args, "time") : 1f;
	}

	static float Get(Hashtable args, string key) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0f; }

	static iTween Find(GameObject target, bool punch)
	{
		foreach (iTween t in target.GetComponents<iTween>())
			if (t.isPunch == punch && !t.finished) return t;
		return null;
	}

	bool finished;

	void Update()
	{
		if (finished) return;
		elapsed += Time.deltaTime;
		float t = Mathf.Clamp01(elapsed / time);
		if (isPunch) {
			// A push out and back that shakes less and less.
			float wave = (float)(Math.Sin(t * Math.PI * 4) * (1 - t));
			transform.localPosition = to + punch * wave;
		} else {
			float ease = 1 - (1 - t) * (1 - t);
			transform.localScale = from + (to - from) * ease;
		}
		if (t >= 1f) {
			if (isPunch) transform.localPosition = to; else transform.localScale = to;
			finished = true;
			Destroy(this);
		}
	}
}
