/*
 * The host (not part of the game): it does what the Unity engine's player does for the game's
 * scripts. It registers the placeholder scenes, creates the ads manager as the game's first scene
 * would, starts in menu or the scene given (never a level: those open only through the game's own
 * screens), and runs typed commands, one a line, until its input ends.
 *   dotnet run --project player [-- SCENE [WIDTHxHEIGHT]]
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	public static int Main(string[] args)
	{
		string[] size = (args.Length > 1 ? args[1] : "1280x800").Split('x');
		if (!Start(args.Length > 0 ? args[0] : "menu", "PlayerPrefs.txt", int.Parse(size[0]), int.Parse(size[1])))
			return 2;
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line);
		Engine.Write(null);
		return 0;
	}

	/// <summary>A fresh engine with prefs kept in prefsFile (in memory when null), in the start scene.</summary>
	public static bool Start(string scene, string prefsFile, int width = 1280, int height = 800)
	{
		Engine.Reset(width, height, prefsFile);
		Scenes.Register();
		if (!Scenes.Names.Contains(scene) || scene.StartsWith("LEVEL"))
		{
			Engine.Write("error: " + scene + " is not a start scene");
			return false;
		}
		Engine.SceneLoaded = name => Engine.Write("[scene] " + name);
		new GameObject("OBMENOAdsManager").AddComponent<OBMENOAdsManager>();
		Engine.Load(scene);
		return true;
	}

	/// <summary>Runs one typed command; one that can't be done prints an error line.</summary>
	public static void Run(string line)
	{
		List<string> words = Split(line);
		if (words.Count == 0)
			return;
		try
		{
			Command(words);
		}
		catch (Exception e)
		{
			Engine.Write("error: " + line.Trim() + ": " + (e is ArgumentOutOfRangeException ? "missing argument" : e.Message));
		}
	}

	static void Command(List<string> words)
	{
		Vector2 at;
		int next;
		switch (words[0])
		{
			case "wait":
				Frames(Seconds(words[1]));
				break;
			case "click":
				Point(words, 1, out at);
				Press(at, 1);
				break;
			case "hold":
				next = Point(words, 1, out at);
				Press(at, Seconds(words[next]));
				break;
			case "drag":
				next = Point(words, 1, out at);
				Vector2 end;
				if (IsNumber(words[1]))
					Point(words, next, out end);
				else
					end = at + new Vector2(Number(words[next]), Number(words[next + 1]));
				Engine.Mouse(at.x, at.y, true);
				Engine.Frame();
				for (int step = 1; step <= 5; step++)
				{
					Engine.Mouse(at.x + (end.x - at.x) * step / 5, at.y + (end.y - at.y) * step / 5, true);
					Engine.Frame();
				}
				Engine.Mouse(end.x, end.y, false);
				Engine.Frame();
				break;
			case "touch":
			case "move":
				Point(words, 2, out at);
				Engine.Finger(int.Parse(words[1]), at.x, at.y);
				Engine.Frame();
				break;
			case "lift":
				Engine.Lift(int.Parse(words[1]));
				Engine.Frame();
				break;
			case "key":
				bool timed = words.Count > 2 && IsNumber(words[words.Count - 1]);
				string key = string.Join(" ", words.Skip(1).Take(words.Count - (timed ? 2 : 1)));
				if (key.Length == 0)
					throw new ArgumentOutOfRangeException();
				Engine.Key(key, true);
				Frames(timed ? Seconds(words[words.Count - 1]) : 1);
				Engine.Key(key, false);
				break;
			case "hit":
				Contact(Find(words[1]), Find(words[2]), false);
				break;
			case "enter":
				Contact(Find(words[1]), Find(words[2]), true);
				break;
			case "send":
				Find(words[1]).SendMessage(words[2]);
				Engine.Frame();
				break;
			case "show":
				Show(words[1]);
				break;
			case "screen":
				foreach (GameObject go in Engine.Objects)
					if (go.activeInHierarchy && go.guiTexture && go.guiTexture.enabled)
						Engine.Write("guitexture " + go.name + " " + go.guiTexture.GetScreenRect());
				foreach (string shown in Engine.Shown)
					Engine.Write(shown);
				break;
			default:
				throw new Exception("unknown command");
		}
	}

	static List<string> Split(string line)
	{
		List<string> words = new List<string>();
		string word = null;
		bool quoted = false;
		foreach (char c in line + " ")
		{
			if (c == '"')
			{
				quoted = !quoted;
				word = word ?? "";
			}
			else if (c == '#' && !quoted)
				break;
			else if (char.IsWhiteSpace(c) && !quoted)
			{
				if (word != null)
					words.Add(word);
				word = null;
			}
			else
				word += c;
		}
		if (word != null)
			words.Add(word);
		return words;
	}

	static bool IsNumber(string word)
	{
		float value;
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static float Number(string word)
	{
		if (!IsNumber(word))
			throw new Exception("'" + word + "' is not a number");
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static int Seconds(string word) { return (int)Math.Round(Number(word) / Engine.FrameTime); }

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>Mouse down for the given frames, then up for one.</summary>
	static void Press(Vector2 at, int frames)
	{
		Engine.Mouse(at.x, at.y, true);
		Frames(Math.Max(frames, 1));
		Engine.Mouse(at.x, at.y, false);
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (!go)
			throw new Exception("no active object named " + name);
		return go;
	}

	/// <summary>"X Y" or the screen point of an active object: its GUI texture's centre, or the point over its collider.</summary>
	static int Point(List<string> words, int index, out Vector2 at)
	{
		if (IsNumber(words[index]))
		{
			at = new Vector2(Number(words[index]), Number(words[index + 1]));
			return index + 2;
		}
		GameObject go = Find(words[index]);
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (go.guiTexture)
			at = go.guiTexture.GetScreenRect().center;
		else if (box && Camera.main)
		{
			Vector3 offset = box.transform.position + box.center - Camera.main.transform.position;
			float unit = 2 * Camera.main.orthographicSize / Screen.height;
			at = new Vector2(offset.x / unit + Screen.width / 2f, offset.y / unit + Screen.height / 2f);
		}
		else
			throw new Exception(go.name + " has no screen point");
		return index + 1;
	}

	/// <summary>`hit` and `enter`: the contact that driving gives, then a frame.</summary>
	static void Contact(GameObject a, GameObject b, bool trigger)
	{
		Physics.Contact(a, b, trigger);
		Engine.Frame();
	}

	static void Show(string name)
	{
		GameObject go = Engine.Objects.OrderBy(o => !o.activeInHierarchy).FirstOrDefault(o => o.name == name);
		if (!go)
			throw new Exception("no object named " + name);
		Engine.Write(name + ": active " + go.activeSelf + ", in hierarchy " + go.activeInHierarchy + ", position " + go.transform.position + ", rotation " + go.transform.eulerAngles);
		foreach (Component c in Engine.Components(go))
		{
			Engine.Write("  " + c.GetType().Name);
			foreach (string member in Members(c, true, 0))
				Engine.Write("    " + member);
		}
	}

	/// <summary>The public fields and properties from the object's class down to the engine's base classes.</summary>
	static IEnumerable<string> Members(object target, bool statics, int depth)
	{
		BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly | (statics ? BindingFlags.Static : 0);
		for (Type t = target.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
		{
			foreach (FieldInfo field in t.GetFields(flags))
				if (!field.IsLiteral)
					yield return field.Name + " = " + Format(field.GetValue(field.IsStatic ? null : target), depth);
			foreach (PropertyInfo property in t.GetProperties(flags))
			{
				object value;
				try
				{
					value = property.GetValue(target);
				}
				catch (TargetInvocationException e)
				{
					value = e.InnerException.GetType().Name;
				}
				yield return property.Name + " = " + Format(value, depth);
			}
		}
	}

	/// <summary>Objects by name; inside a list, data and engine components with their members.</summary>
	static string Format(object value, int depth)
	{
		UnityEngine.Object obj = value as UnityEngine.Object;
		bool data = ReferenceEquals(obj, null) && value != null && value.GetType().IsClass && !(value is string);
		if (value == null || (!ReferenceEquals(obj, null) && !obj))
			return "null";
		if (value is float)
			return ((float)value + 0f).ToString("0.###", CultureInfo.InvariantCulture);
		if (value is IEnumerable && !(value is string) && ReferenceEquals(obj, null))
			return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(item => Format(item, depth + 1))) + "]";
		if (depth > 0 && depth < 3 && (data || (obj is Component && !(obj is MonoBehaviour))))
			return (data ? "" : obj.name) + "{" + string.Join(", ", Members(value, false, depth + 1)) + "}";
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
