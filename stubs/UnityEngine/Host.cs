// Stand-in for Unity's engine (not Unity): the host's side, which Unity's player does and the scripts never call.
// It builds levels through the host's loader, plays frames, and presses and clicks the mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		// Builds level n: new GameObjects made in it join the scene and wake together when it returns.
		public static Action<int> LevelLoader;
		public static bool QuitRequested { get; internal set; }
		public static readonly List<string> OpenedUrls = new List<string>();
		// The boxes and buttons that OnGUI drew in the last frame.
		public static List<KeyValuePair<Rect, string>> Drawn { get; private set; } = new List<KeyValuePair<Rect, string>>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Rect, string>> drawing = new List<KeyValuePair<Rect, string>>();
		internal static bool building, clicked;
		internal static int? pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static double now;
		static int frame;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public bool invoke, done;
			public double resumeAt;
			public int resumeFrame;
		}

		// The active objects of the scene.
		public static IEnumerable<GameObject> Objects { get { return objects.Where(o => o.activeInHierarchy).ToArray(); } }

		// Destroys every object now and builds the level so that it wakes as one.
		public static void LoadLevel(int level)
		{
			foreach (GameObject o in objects.ToArray()) Kill(o);
			routines.Clear();
			doomed.Clear();
			Physics.Clear();
			pendingLevel = null;
			Application.loadedLevel = level;
			building = true;
			try { LevelLoader(level); }
			finally { building = false; }
			foreach (GameObject o in objects.ToArray()) o.Wake();
		}

		// Keeps the object and its children out of the scene: never woken, updated, found or touched.
		public static GameObject MakePrefab(GameObject original)
		{
			foreach (GameObject g in original.Tree())
			{
				g.prefab = true;
				objects.Remove(g);
			}
			return original;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame(FrameTime);
		}

		// One frame: physics, Start and Update, coroutines and invokes, OnGUI, then the frame's destroys and level load.
		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			Time.time = (float)now;
			Physics.Step();
			foreach (MonoBehaviour script in Scripts())
			{
				if (!Runs(script)) continue;
				if (!script.started)
				{
					script.started = true;
					script.Send("Start");
				}
				if (Runs(script)) script.Send("Update");
			}
			foreach (Routine r in routines.ToArray())
				if (!r.done && r.owner && frame >= r.resumeFrame && now >= r.resumeAt - 1e-6) Step(r);
			routines.RemoveAll(r => r.done || !r.owner);
			drawing = new List<KeyValuePair<Rect, string>>();
			foreach (MonoBehaviour script in Scripts())
				if (Runs(script)) script.Send("OnGUI");
			Drawn = drawing;
			clicked = false;
			foreach (var d in doomed.Where(d => d.Value <= now + 1e-6).ToArray())
			{
				doomed.Remove(d);
				Kill(d.Key);
			}
			if (pendingLevel != null) LoadLevel(pendingLevel.Value);
		}

		public static void Press(Vector3 screenPoint)
		{
			Input.mousePosition = screenPoint;
			Input.held = true;
		}

		public static void Release() { Input.held = false; }

		// Presses, plays one frame (in which GUI buttons under the point are clicked) and releases.
		public static void Click(Vector3 screenPoint)
		{
			Press(screenPoint);
			clicked = true;
			Frame(FrameTime);
			Release();
		}

		static MonoBehaviour[] Scripts() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }

		static bool Runs(MonoBehaviour script) { return script && script.enabled && script.gameObject.activeInHierarchy; }

		internal static MethodInfo Method(Type type, string name, int arity)
		{
			if (!methods.TryGetValue((type, name, arity), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arity);
				methods[(type, name, arity)] = method;
			}
			return method;
		}

		// Runs to the first yield at once; WaitForSeconds resumes after that much game time, anything else next frame.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body, string name, bool invoke = false)
		{
			if (body == null) return;
			var r = new Routine { owner = owner, body = body, name = name, invoke = invoke };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			try { r.done |= !r.body.MoveNext(); }
			catch (Exception e)
			{
				Debug.Log(e);
				r.done = true;
			}
			var wait = r.done ? null : r.body.Current as WaitForSeconds;
			r.resumeAt = now + (wait != null ? wait.seconds : 0f);
			r.resumeFrame = frame + 1;
		}

		// Stops the owner's coroutines of that name, or all its invokes.
		internal static void Stop(MonoBehaviour owner, string name, bool invokes)
		{
			foreach (Routine r in routines)
				if (r.owner == owner && r.invoke == invokes && (invokes || r.name == name)) r.done = true;
		}

		internal static void Repeat(MonoBehaviour owner, string name, float time, float rate)
		{
			StartCoroutine(owner, Repeating(owner, name, time, rate), name, true);
		}

		static IEnumerator Repeating(MonoBehaviour owner, string name, float time, float rate)
		{
			yield return new WaitForSeconds(time);
			while (true)
			{
				owner.Send(name);
				yield return new WaitForSeconds(rate);
			}
		}

		internal static void Doom(Object obj, float seconds) { doomed.Add(new KeyValuePair<Object, double>(obj, now + seconds)); }

		static void Kill(Object obj)
		{
			if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			var root = (GameObject)obj;
			if (root.transform.parent != null) root.transform.parent.children.Remove(root.transform);
			foreach (GameObject g in root.Tree().ToArray())
			{
				g.destroyed = true;
				foreach (Component part in g.components) part.destroyed = true;
				objects.Remove(g);
			}
		}

		// Copies a hierarchy: each component is a fresh instance given the original's public fields, and references
		// into the original's hierarchy, in arrays too, point into the copy's.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, map);
			foreach (var pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.Add((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (!(value is Array array)) return value;
			var copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
			return copy;
		}
	}
}
