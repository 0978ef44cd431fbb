// Stand-in for the Unity player's frame loop. It holds the scene, calls the scripts' lifecycle
// methods by name, runs Invokes, coroutines, the physics step and the OnGUI passes, and carries
// out Destroy and level loads. Its public members are the stand-in-only calls of the host and tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static List<Call> invokes = new List<Call>();
		internal static List<Call> routines = new List<Call>();
		internal static HashSet<string> keys = new HashSet<string>();
		internal static Vector2? click;
		internal static int frame;
		static double clock, fixedTime;
		static string pendingLevel;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The level the last Application.LoadLevel loaded, or null.</summary>
		public static string Level { get; private set; }
		/// <summary>What GUI.DrawTexture, Graphics.DrawTexture and GUI.Button drew in the last frame.</summary>
		public static List<string> Draws { get; } = new List<string>();
		public static List<GameObject> Scene { get { return objects; } }

		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public float due, rate;
			public IEnumerator routine;
			public int stepped;
			public Call(MonoBehaviour owner, string method, float due, float rate) { this.owner = owner; this.method = method; this.due = due; this.rate = rate; }
			public Call(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
		}

		/// <summary>An object made outside the scene: Find and the frame loop don't see it, Instantiate copies it in.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static void Key(string keyCode) { keys.Add(keyCode.ToLowerInvariant()); }
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		/// <summary>Empties the scene and puts time, input, settings and PlayerPrefs back as at start.</summary>
		public static void Reset(int seed = 0)
		{
			objects.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear(); keys.Clear(); Draws.Clear();
			click = null; pendingLevel = Level = null; frame = 0; fixedTime = clock = 0;
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
			Input.mouse = false; Input.axes.Clear(); Input.touches = new Touch[0];
			PlayerPrefs.values.Clear();
			Physics.touching.Clear();
			AudioListener.volume = 1;
			Application.platform = RuntimePlatform.Android;
			Seed(seed);
		}

		public static void Seed(int seed) { Random.rng = new System.Random(seed); }

		/// <summary>Runs one frame of dt seconds, scaled by Time.timeScale.</summary>
		public static void Frame(float dt = 0.02f)
		{
			frame++;
			float step = dt * Time.timeScale;
			Time.time = (float)(clock += step);
			foreach (Component c in Live())
				if (!c.started && c.awoken && IsOn(c) && c.gameObject.activeInHierarchy && !c.destroyed) { c.started = true; Send(c, "Start", null); }
			for (fixedTime += step; fixedTime >= 0.02 - 1e-6; fixedTime -= 0.02)
			{
				Time.deltaTime = 0.02f;
				Each("FixedUpdate");
				Physics.Step();
			}
			Time.deltaTime = step;
			Each("Update");
			foreach (Call i in invokes.ToList())
				while (invokes.Contains(i) && i.due <= Time.time && Alive(i.owner))
				{
					if (i.rate < 0) invokes.Remove(i); else i.due += Math.Max(i.rate, 0.0001f);
					Send(i.owner, i.method, null);
				}
			foreach (Call r in routines.ToList())
				if (!Alive(r.owner)) routines.Remove(r);
				else if (r.stepped < frame && r.due <= Time.time) Step(r);
			Each("LateUpdate");
			Draws.Clear();
			Event.current.type = EventType.Layout;
			Each("OnGUI");
			Event.current.type = EventType.Repaint;
			Each("OnGUI");
			if (click != null)
			{
				Event.current.type = EventType.MouseUp;
				Each("OnGUI");
				click = null;
			}
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Remove(d.obj);
			}
			if (pendingLevel != null)
			{
				// Only the root objects are removed, with their children, and no scene is loaded:
				// Level just records the name, where Unity's LoadLevel also builds the new level's
				// objects and keeps those marked DontDestroyOnLoad.
				foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Remove(o);
				invokes.Clear(); routines.Clear(); destroys.Clear();
				Level = pendingLevel;
				pendingLevel = null;
				Console.WriteLine("Loaded level " + Level);
			}
			keys.Clear();
		}

		internal static void LoadLevel(string level) { pendingLevel = level; }

		static bool Alive(MonoBehaviour b) { return b && b.gameObject.inScene && b.gameObject.activeInHierarchy; }
		static bool IsOn(Component c) { return !(c is Behaviour b) || b.enabled; }
		static IEnumerable<Component> Live() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.comps).ToList(); }

		static void Each(string method)
		{
			foreach (Component c in Live())
				if (c is Behaviour b && b.enabled && b.started && b.gameObject.activeInHierarchy && !b.destroyed) Send(c, method, null);
		}

		internal static void Step(Call r)
		{
			r.stepped = frame;
			if (!r.routine.MoveNext()) { routines.Remove(r); return; }
			if (!routines.Contains(r)) routines.Add(r);
			r.due = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
		}

		/// <summary>Calls the named method, public or not, if the component has it; a Start that is a coroutine is started.</summary>
		internal static object Send(Component c, string method, object arg)
		{
			Type type = c.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
				methods[(type, method)] = m;
			}
			if (m == null) return null;
			object result;
			try { result = m.Invoke(c, arg == null ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Console.WriteLine("Exception in " + type.Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); return null; }
			if (method == "Start" && result is IEnumerator routine && c is MonoBehaviour b) b.StartCoroutine(routine);
			return result;
		}

		internal static void Send(GameObject o, string method, object arg)
		{
			foreach (Component c in o.comps.ToList()) if (c is MonoBehaviour) Send(c, method, arg);
		}

		internal static void Wake(GameObject o)
		{
			if (!o.activeInHierarchy) return;
			foreach (Component c in o.comps.ToList()) Wake(c);
			foreach (Transform t in o.transform.children.ToList()) Wake(t.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (!c.gameObject.inScene || c.destroyed) return;
			if (!c.awoken) { c.awoken = true; Send(c, "Awake", null); }
			if (IsOn(c)) Send(c, "OnEnable", null);
		}

		static void Remove(Object obj)
		{
			if (!obj) return;
			if (obj is Component c)
			{
				if (c is Transform) return;
				Send(c, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
				return;
			}
			GameObject o = (GameObject)obj;
			foreach (Transform t in o.transform.children.ToList()) Remove(t.gameObject);
			foreach (Component x in o.comps) if (x is MonoBehaviour) Send(x, "OnDestroy", null);
			foreach (Component x in o.comps) x.destroyed = true;
			o.destroyed = true;
			objects.Remove(o);
			if (o.transform.parent) o.transform.parent.children.Remove(o.transform);
		}

		/// <summary>Gives a new component what Unity's serializer gives it: empty arrays and strings, and serializable class fields filled.</summary>
		internal static void SerializedDefaults(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null || f.IsNotSerialized) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		/// <summary>Instantiate: copies the original's object with its children into the scene, pointing inner references at the copy.</summary>
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = Clone(root, map);
			copy.name = root.name + "(Clone)";
			foreach (var pair in map.ToList())
				if (pair.Key is Component from && !(from is Transform))
					for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (t.Assembly == typeof(Engine).Assembly || (f.IsPublic && !f.IsNotSerialized))
								f.SetValue(pair.Value, Remap(f.GetValue(from), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake(copy);
			return map[original];
		}

		static GameObject Clone(GameObject from, Dictionary<Object, Object> map)
		{
			GameObject to = new GameObject(from.name) { tag = from.tag, layer = from.layer, self = from.self };
			map[from] = to;
			if (from.transform is RectTransform rt) to.transform.Become(new RectTransform { sizeDelta = rt.sizeDelta, pivot = rt.pivot });
			to.transform.localPosition = from.transform.localPosition;
			to.transform.localRotation = from.transform.localRotation;
			map[from.transform] = to.transform;
			foreach (Component c in from.comps.Skip(1)) map[c] = to.Attach((Component)Activator.CreateInstance(c.GetType(), true));
			foreach (Transform t in from.transform.children)
			{
				GameObject child = Clone(t.gameObject, map);
				child.transform.parent = to.transform;
				child.transform.localPosition = t.localPosition;
				child.transform.localRotation = t.localRotation;
			}
			return to;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
			if (value is Array a && !a.GetType().GetElementType().IsValueType)
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
				return b;
			}
			if (value is ICloneable && !(value is string)) return ((ICloneable)value).Clone();
			return value;
		}
	}
}
