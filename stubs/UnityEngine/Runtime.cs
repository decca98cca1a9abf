/*
 * Stand-in for the Unity engine's services (not the engine itself): time, screen, scenes,
 * resources, player prefs, the console, input fed by the host, the immediate-mode GUI (hit-tested
 * and recorded, never drawn), GUI textures, cameras, sound and animators, with only the members the
 * game uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, fixedDeltaTime = 0.02f, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class Application
	{
		public static string loadedLevelName { get { return Engine.levelName; } }

		/// <summary>Takes effect at the end of the frame; an unknown scene changes nothing.</summary>
		public static void LoadLevel(string name)
		{
			if (name != null && Engine.scenes.ContainsKey(name))
				Engine.pendingLevel = name;
			else
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
		}
	}

	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : null;
		}
	}

	/// <summary>Kept as plain "key=value" lines in the file that the host names; in memory without one.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values = new Dictionary<string, string>();
		internal static string file;

		public static int GetInt(string key)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0;
		}

		public static string GetString(string key) { return values.ContainsKey(key) ? values[key] : ""; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

		public static void SetString(string key, string value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		internal static void Open(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					if (line.Contains('='))
						values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		/// <summary>
		/// Unlike Unity, which records this as an error entry, the stub prints it exactly as
		/// Debug.Log does.
		/// </summary>
		public static void LogError(object message) { Log(message); }
	}

	public enum KeyCode { UpArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static bool multiTouchEnabled;
		internal static Vector3 mouse;
		internal static bool held, wasHeld;
		internal static HashSet<string> keys = new HashSet<string>(), pressed = new HashSet<string>(), down = new HashSet<string>();
		internal static Touch[] current = new Touch[0];

		public static Vector3 mousePosition { get { return mouse; } }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }
		public static Touch GetTouch(int index) { return current[index]; }
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetKey(key == KeyCode.UpArrow ? "up" : "down"); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		/// <summary>
		/// Only "Horizontal" is defined, and it jumps straight to -1, 0 or 1. Unity smooths
		/// keyboard axes over time and throws for an axis name that is not set up, where this stub
		/// returns 0.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? (GetKey("right") ? 1 : 0) - (GetKey("left") ? 1 : 0) : 0; }
	}

	public enum FontStyle { Normal, Bold }

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) { this.name = name; }
	}

	public class Font : Object
	{
		public Font(string name) { this.name = name; }
	}

	[Serializable]
	public class RectOffset
	{
		public int left, right, top, bottom;

		public RectOffset() { }

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
	}

	/// <summary>Nothing is drawn: each call is hit-tested and recorded for the host's listing.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image ? "[" + image.name + "]" : "", style); }

		/// <summary>True in the pass in which the mouse button is released inside the rect.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Record("button", position, text);
			Vector2 point = matrix.inverse.MultiplyPoint(new Vector3(Input.mouse.x, Screen.height - Input.mouse.y, 0));
			return Input.GetMouseButtonUp(0) && position.Contains(point);
		}

		public static void Label(Rect position, string text) { Engine.Record("label", position, text); }
		public static void Label(Rect position, string text, GUIStyle style) { Engine.Record("label", position, text); }
		public static void DrawTexture(Rect position, Texture image) { Engine.Record("texture", position, image ? image.name : ""); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			float c = MathF.Cos(angle * Mathf.Deg2Rad), s = MathF.Sin(angle * Mathf.Deg2Rad);
			GUI.matrix = new Matrix4x4(c, -s, s, c, pivot.x - c * pivot.x + s * pivot.y, pivot.y - s * pivot.x - c * pivot.y) * GUI.matrix;
		}
	}

	/// <summary>Placed by its object's viewport position plus the pixel inset; screen origin bottom left.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	/// <summary>An orthographic camera looking along +z: a screen point maps to a point on its plane.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float orthographicSize = 5;

		/// <summary>
		/// Unity returns the first enabled camera tagged MainCamera. This stub ignores tags and
		/// returns the first enabled camera on any live object.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.Live())
					if (go.camera && go.camera.enabled)
						return go.camera;
				return null;
			}
		}

		/// <summary>
		/// The ray is always orthographic and fieldOfView is never read. A Unity camera that is not
		/// orthographic casts a perspective ray from its field of view.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset, Vector3.forward);
		}
	}

	public class Animator : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Plays when its object is switched on.</summary>
		public bool playOnAwake;

		public void Play() { Debug.Log("[sound] " + name); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}
}
