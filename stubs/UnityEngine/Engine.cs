/*
 * Stand-in for the Unity engine's player loop (not the engine itself), and the hooks that its host
 * uses: scenes and resources to register, typed input to feed, frames to run, and the console. It
 * sends the messages by name through the class hierarchy, runs coroutines, invokes, fixed steps,
 * mouse events, the GUI pass, destruction at the end of the frame and scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Frames have a fixed length here, unlike Unity, where frame time varies.
		/// </summary>
		public const float FrameTime = 1 / 30f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string levelName = "", pendingLevel;
		internal static bool building;
		internal static List<Invocation> invokes = new List<Invocation>();
		static List<Routine> routines = new List<Routine>();
		static List<Object> doomed = new List<Object>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<Touch> fingers = new List<Touch>();
		static List<Touch> lastFingers = new List<Touch>();
		static GameObject mouseTarget;
		static int frame;
		static float fixedTime;
		static string lastLine;
		static int repeats;

		/// <summary>What the last GUI pass showed, one line each.</summary>
		public static readonly List<string> Shown = new List<string>();

		/// <summary>Called after each scene is built and woken.</summary>
		public static Action<string> SceneLoaded;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
			public int frame;
		}

		/// <summary>A fresh engine: no objects, scenes or resources, prefs in the given file or in memory.</summary>
		public static void Reset(int width, int height, string prefsFile)
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear();
			scenes.Clear();
			Resources.assets.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			fingers.Clear();
			lastFingers.Clear();
			Shown.Clear();
			Input.keys.Clear();
			Input.pressed.Clear();
			Input.down.Clear();
			Input.current = new Touch[0];
			Input.held = Input.wasHeld = false;
			Input.mouse = Vector3.zero;
			Screen.width = width;
			Screen.height = height;
			Time.time = Time.deltaTime = fixedTime = 0;
			Time.timeScale = AudioListener.volume = 1;
			// Random gets the same seed on each reset, so runs repeat, unlike Unity, which seeds
			// it differently at each start.
			Random.generator = new System.Random(1);
			levelName = "";
			pendingLevel = null;
			mouseTarget = null;
			lastLine = null;
			repeats = frame = 0;
			PlayerPrefs.Open(prefsFile);
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterResource(string name, Object asset) { Resources.assets[name] = asset; }

		/// <summary>Takes a built tree out of the scene and keeps it as a prefab for Resources.Load.</summary>
		public static void RegisterPrefab(GameObject root)
		{
			List<Transform> tree = new List<Transform>();
			Collect(root, tree);
			foreach (Transform t in tree)
				objects.Remove(t.gameObject);
			RegisterResource(root.name, root);
		}

		/// <summary>Every live object, the inactive ones too.</summary>
		public static IEnumerable<GameObject> Objects { get { return objects.Where(go => !go.destroyed); } }

		/// <summary>An object's components but its Transform, for the host's listing.</summary>
		public static Component[] Components(GameObject go) { return go.components.Where(c => !(c is Transform) && !c.destroyed).ToArray(); }

		/// <summary>Builds with the host's builder, tells the host, then wakes what it made.</summary>
		public static void Load(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.kept && go.transform.parent == null)
					doomed.Add(go);
			Sweep();
			levelName = name;
			building = true;
			int first = objects.Count;
			try
			{
				scenes[name]();
			}
			finally
			{
				building = false;
			}
			if (SceneLoaded != null)
				SceneLoaded(name);
			foreach (GameObject go in objects.Skip(first).ToArray())
				if (go.transform.parent == null)
					Wake(go);
		}

		/// <summary>The host's input: the mouse, keys by name, fingers by id.</summary>
		public static void Mouse(float x, float y, bool down)
		{
			Input.mouse = new Vector3(x, y, 0);
			Input.held = down;
		}

		public static void Key(string name, bool down)
		{
			if (down && Input.keys.Add(name))
				Input.pressed.Add(name);
			else if (!down)
				Input.keys.Remove(name);
		}

		public static void Finger(int id, float x, float y)
		{
			fingers.RemoveAll(t => t.fingerId == id);
			fingers.Add(new Touch { fingerId = id, position = new Vector2(x, y) });
		}

		public static void Lift(int id) { fingers.RemoveAll(t => t.fingerId == id); }

		/// <summary>One frame of the player loop.</summary>
		public static void Frame()
		{
			frame++;
			ReadTouches();
			Input.down = Input.pressed;
			Input.pressed = new HashSet<string>();
			float dt = FrameTime * Time.timeScale;
			fixedTime += dt;
			Time.deltaTime = Time.fixedDeltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f && dt > 0)
			{
				fixedTime -= Time.fixedDeltaTime;
				RunStarts();
				Broadcast("FixedUpdate");
				List<Rigidbody> bodies = Live().Select(go => go.rigidbody).Where(body => body && !body.isKinematic).ToList();
				foreach (Rigidbody body in bodies)
					body.Step(Time.fixedDeltaTime);
				Physics.Touch(bodies);
			}
			Time.time += dt;
			Time.deltaTime = dt;
			MouseEvents();
			RunStarts();
			// LateUpdate is never sent in this stub, unlike Unity, which sends it after Update.
			Broadcast("Update");
			foreach (Invocation call in invokes.ToArray())
				if (Time.time >= call.at && invokes.Remove(call) && call.owner && call.owner.gameObject.activeInHierarchy)
					Call(call.owner, call.method, null);
			foreach (Routine routine in routines.ToArray())
				if (routine.frame < frame && Time.time >= routine.until)
					Resume(routine);
			Shown.Clear();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started)
				{
					GUI.matrix = Matrix4x4.identity;
					// OnGUI runs once a frame here, unlike Unity, which calls it at least for
					// layout and repaint events.
					Call(behaviour, "OnGUI", null);
				}
			Sweep();
			Input.wasHeld = Input.held;
			if (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
		}

		static void ReadTouches()
		{
			List<Touch> now = new List<Touch>();
			foreach (Touch last in lastFingers)
				if (!fingers.Any(t => t.fingerId == last.fingerId))
					now.Add(new Touch { fingerId = last.fingerId, position = last.position, phase = TouchPhase.Ended });
			foreach (Touch t in fingers)
			{
				Touch touch = t;
				Touch[] before = lastFingers.Where(l => l.fingerId == t.fingerId).ToArray();
				touch.phase = before.Length == 0 ? TouchPhase.Began : Vector2.Distance(before[0].position, t.position) > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
				now.Add(touch);
			}
			lastFingers = new List<Touch>(fingers);
			Input.current = now.ToArray();
		}

		/// <summary>OnMouseDown to the topmost GUI texture under the mouse, else the nearest box; OnMouseUp to whatever got Down.</summary>
		static void MouseEvents()
		{
			// Only OnMouseDown and OnMouseUp are sent, unlike Unity, which also sends OnMouseDrag,
			// OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton.
			if (Input.GetMouseButtonDown(0))
			{
				GUITexture top = null;
				foreach (GameObject go in Live())
				{
					GUITexture t = go.guiTexture;
					if (t && t.enabled && t.HitTest(Input.mouse) && (!top || t.transform.position.z >= top.transform.position.z))
						top = t;
				}
				RaycastHit hit;
				mouseTarget = top ? top.gameObject : Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mouse), out hit) ? hit.transform.gameObject : null;
				if (mouseTarget)
					mouseTarget.SendMessage("OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && mouseTarget)
			{
				mouseTarget.SendMessage("OnMouseUp");
				mouseTarget = null;
			}
		}

		internal static IEnumerable<GameObject> Live() { return objects.ToArray().Where(go => !go.destroyed && go.activeInHierarchy); }

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in Live())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed && ((MonoBehaviour)c).enabled && go.activeInHierarchy)
						yield return (MonoBehaviour)c;
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour behaviour in Behaviours())
					if (behaviour.awoken && !behaviour.started)
					{
						behaviour.started = any = true;
						Call(behaviour, "Start", null);
					}
			}
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (behaviour.started)
					Call(behaviour, message, null);
		}

		/// <summary>Calls the named method, private or inherited, if the behaviour has it; an exception is logged, as the engine does.</summary>
		internal static object Call(MonoBehaviour target, string name, object argument)
		{
			string key = target.GetType().FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				methods[key] = method;
			}
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			if (body != null)
				Resume(new Routine { owner = owner, body = body });
		}

		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			if (!routine.owner || !routine.owner.gameObject.activeInHierarchy)
				return;
			try
			{
				if (!routine.body.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Debug.LogError(e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, WaitForFixedUpdate included, resumes
			// after the next frame's Update, unlike Unity, which resumes WaitForFixedUpdate after
			// a fixed step.
			routine.until = wait != null ? Time.time + wait.seconds : 0;
			routine.frame = frame;
			routines.Add(routine);
		}

		/// <summary>Awake, once, on every behaviour of the active tree that has not had it.</summary>
		internal static void Wake(GameObject root)
		{
			List<Transform> tree = new List<Transform>();
			Collect(root, tree);
			foreach (Transform t in tree)
				foreach (Component c in t.gameObject.components.ToArray())
				{
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour && !behaviour.awoken && t.gameObject.activeInHierarchy)
					{
						behaviour.awoken = true;
						Call(behaviour, "Awake", null);
					}
				}
		}

		internal static void Activated(GameObject root)
		{
			if (building)
				return;
			// Activation wakes the tree and plays playOnAwake sources but sends no OnEnable here,
			// unlike Unity.
			Wake(root);
			List<AudioSource> sources = new List<AudioSource>();
			Collect(root, sources, true);
			foreach (AudioSource source in sources)
				if (source.playOnAwake)
					source.Play();
		}

		internal static void Deactivated(GameObject root)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			Collect(root, behaviours);
			// OnDisable goes to every behaviour in the tree, disabled or under inactive children
			// too, unlike Unity, which sends it only to enabled, active behaviours.
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "OnDisable", null);
		}

		/// <summary>The live components of type T in the tree under root, or in its active part only.</summary>
		internal static void Collect<T>(GameObject root, List<T> found, bool activeOnly = false) where T : Component
		{
			if (activeOnly && !root.activeInHierarchy)
				return;
			foreach (Component c in root.components)
				if (c is T && !c.destroyed)
					found.Add((T)c);
			foreach (Transform child in root.transform.children.ToArray())
				Collect(child.gameObject, found, activeOnly);
		}

		internal static void Destroy(Object obj)
		{
			if (obj)
				doomed.Add(obj);
		}

		/// <summary>Destroys what was marked this frame: objects with their children, or single components.</summary>
		static void Sweep()
		{
			while (doomed.Count > 0)
			{
				Object obj = doomed[0];
				doomed.RemoveAt(0);
				if (!obj)
					continue;
				GameObject go = obj as GameObject;
				if (go == null)
				{
					// A destroyed component is only dropped, with no OnDisable or OnDestroy,
					// unlike Unity.
					Component c = (Component)obj;
					c.destroyed = true;
					c.gameObject.components.Remove(c);
					continue;
				}
				if (go.activeInHierarchy)
					Deactivated(go);
				List<Transform> tree = new List<Transform>();
				Collect(go, tree);
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				// Destroyed objects get no OnDestroy here, unlike Unity.
				foreach (Transform t in tree)
				{
					t.gameObject.destroyed = true;
					foreach (Component c in t.gameObject.components)
						c.destroyed = true;
					objects.Remove(t.gameObject);
				}
			}
		}

		/// <summary>Clones the object tree with its components; references inside the tree point at the clone.</summary>
		internal static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.transform.localPosition = source.transform.position;
			copy.transform.localRotation = source.transform.rotation;
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			if (!building && copy.activeInHierarchy)
				Wake(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.active = source.active;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parentTransform = parent;
			if (parent != null)
				parent.children.Add(copy.transform);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
					clone.owner = copy;
					copy.components.Add(clone);
					map[c] = clone;
				}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>As the serializer copies: every field of an engine class, the public fields of a game class.</summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).enabled = ((Behaviour)from).enabled;
			for (Type t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			{
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
				// NonPublic is added only for engine classes, so a game class's private
				// SerializeField fields are not copied, unlike Unity's Instantiate, which copies
				// them.
				if (t.Assembly == typeof(Engine).Assembly)
					flags |= BindingFlags.NonPublic;
				if (t != typeof(MonoBehaviour))
					foreach (FieldInfo field in t.GetFields(flags))
						if (!field.IsInitOnly)
							field.SetValue(to, Remap(field.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			Array array = value as Array;
			if (!ReferenceEquals(obj, null))
				return map.ContainsKey(obj) ? map[obj] : obj;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (value == null || !value.GetType().IsClass || !value.GetType().IsDefined(typeof(SerializableAttribute), false) || value is string)
				return value;
			object data = Activator.CreateInstance(value.GetType());
			CopyFields(value, data, map);
			return data;
		}

		/// <summary>The serializer never leaves a public GUIStyle field null.</summary>
		internal static void FillStyles(Component component)
		{
			foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
		}

		internal static void Record(string kind, Rect rect, string text)
		{
			Vector3 a = GUI.matrix.MultiplyPoint(new Vector3(rect.x, rect.y, 0)), b = GUI.matrix.MultiplyPoint(new Vector3(rect.x + rect.width, rect.y + rect.height, 0));
			Rect shown = new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
			Shown.Add(kind + " \"" + text + "\" " + shown + ", click " + Mathf.Text(shown.center.x) + " " + Mathf.Text(Screen.height - shown.center.y));
		}

		/// <summary>The console: a line repeated frame after frame is printed once, then counted.</summary>
		internal static void Log(string line)
		{
			if (line == lastLine)
			{
				repeats++;
				return;
			}
			Write(line);
			lastLine = line;
		}

		/// <summary>Writes a line of the host's own after any pending repeat count; null writes only the count.</summary>
		public static void Write(string line)
		{
			if (repeats > 0)
				Console.WriteLine("(repeated " + repeats + " times)");
			repeats = 0;
			lastLine = null;
			if (line != null)
				Console.WriteLine(line);
		}
	}
}
