/*
 * Stand-in for the iTween animation library (not the library itself): MoveTo, RotateTo (degrees)
 * and FadeTo (a GUITexture's alpha) go, after "delay", from the current value to the given one over
 * "time" seconds of game time, on a component added to the target, then send "onComplete" to
 * "onCompleteTarget". Axes not given stay; numbers come as int, float or double; easing is linear.
 */
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float elapsed;
	bool running;
	Vector3 from, to;
	float fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
	}

	float Number(string key, float fallback) { return args.Contains(key) ? Convert.ToSingle(args[key]) : fallback; }

	void Update()
	{
		elapsed += Time.deltaTime;
		float delay = Number("delay", 0);
		if (elapsed < delay)
			return;
		if (!running)
		{
			running = true;
			from = kind == "rotate" ? transform.eulerAngles : transform.position;
			to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
			fromAlpha = kind == "fade" ? guiTexture.color.a : 0;
		}
		float t = Mathf.Clamp01((elapsed - delay) / Number("time", 1));
		if (kind == "move")
			transform.position = Vector3.Lerp(from, to, t);
		else if (kind == "rotate")
			transform.rotation = Quaternion.Euler(Vector3.Lerp(from, to, t));
		else
		{
			Color color = guiTexture.color;
			color.a = Mathf.Lerp(fromAlpha, Number("alpha", 0), t);
			guiTexture.color = color;
		}
		if (t < 1)
			return;
		Destroy(this);
		if (args.Contains("onComplete"))
			(args.Contains("onCompleteTarget") ? (GameObject)args["onCompleteTarget"] : gameObject).SendMessage((string)args["onComplete"]);
	}
}
