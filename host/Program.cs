// The start of the game here: a console host that plays the engine's part. It reads commands, one
// a line, builds objects and components, sets their fields, runs frames and delivers input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Holds the host's state: named maps each name given to obj or prefab to its GameObject, and
/// assets keeps one texture, clip or material per type and name, so every later mention of that
/// name gets the same instance.
/// </summary>
public class Host
{
	/// <summary>
	/// Used by call and print so that private and static members can be reached; set takes public
	/// members only.
	/// </summary>
	const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
	readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
	readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

	public static void Main()
	{
		Host host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null) host.Run(line);
	}

	public void Run(string line)
	{
		// Splits the line into words: a double-quoted run becomes one word without its quotes, and
		// a # outside quotes ends the line. For example, obj "Main Camera" MainCamera # eye gives
		// the three words obj, Main Camera and MainCamera.
		List<string> a = Regex.Matches(line, "\"([^\"]*)\"|#.*|(\\S+)").Cast<Match>()
			.TakeWhile(m => !m.Value.StartsWith("#")).Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();
		// A blank or comment-only line does nothing.
		if (a.Count == 0) return;
		try { Execute(a); }
		catch (Exception e)
		{
			// Reflection wraps an exception thrown inside an invoked method, so the inner one is
			// reported; a HostError prints only its message, any other exception also the trimmed
			// line and the exception's type name.
			Exception cause = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
			Console.WriteLine("error: " + (cause is HostError ? cause.Message : line.Trim() + ": " + cause.GetType().Name + ": " + cause.Message));
		}
	}

	void Execute(List<string> a)
	{
		switch (a[0])
		{
			case "obj":
			case "prefab":
				// obj builds an object in the scene, prefab one outside it; an optional third word
				// is the tag and a fourth names the parent. A name used twice afterwards refers to
				// the newer object.
				GameObject o = a[0] == "obj" ? new GameObject(a[1]) : Engine.Prefab(a[1]);
				if (a.Count > 2) o.tag = a[2];
				if (a.Count > 3) o.transform.parent = Obj(a[3]).transform;
				named[a[1]] = o;
				break;
			case "add": Obj(a[1]).AddComponent(FindType(a[2])); break;
			case "set":
				Type t = FindType(a[2]);
				// The member is looked up on the named type, a field before a property; with
				// object name - the target is null, which suits static members.
				MemberInfo m = Member(t, a[3], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
				object target = Target(a[1], t);
				if (m is FieldInfo f) f.SetValue(target, Parse(a[4], f.FieldType));
				else ((PropertyInfo)m).SetValue(target, Parse(a[4], ((PropertyInfo)m).PropertyType));
				break;
			case "call":
				object c = Target(a[1], FindType(a[2]));
				// Picks the first method, of any visibility, whose name and parameter count match
				// the remaining words; each word is parsed to its parameter's type.
				MethodInfo method = c.GetType().GetMethods(Any).FirstOrDefault(x => x.Name == a[3] && x.GetParameters().Length == a.Count - 4);
				if (method == null) throw new HostError("no method " + a[3] + " with " + (a.Count - 4) + " arguments on " + a[2]);
				object r = method.Invoke(c, method.GetParameters().Select((p, i) => Parse(a[i + 4], p.ParameterType)).ToArray());
				if (method.ReturnType != typeof(void)) Console.WriteLine(Format(r));
				break;
			case "print":
				// A missing or destroyed object prints null instead of raising an error.
				if (a[1] != "-" && !Obj(a[1], false)) { Console.WriteLine("null"); break; }
				Type pt = FindType(a[2]);
				object pv = Target(a[1], pt);
				// The member path is dotted, each step read on the runtime type of the previous
				// value; a null partway makes the next step fail, and the line is reported as an
				// error.
				foreach (string step in a[3].Split('.'))
				{
					MemberInfo pm = Member(pt, step, Any);
					pv = pm is FieldInfo pf ? pf.GetValue(pv) : ((PropertyInfo)pm).GetValue(pv);
					pt = pv?.GetType();
				}
				Console.WriteLine(Format(pv));
				break;
			case "prefs":
				// A value that parses as an integer is stored with SetInt and anything else with
				// SetString, so 5 can't be stored as a string.
				if (int.TryParse(a[2], out int n)) PlayerPrefs.SetInt(a[1], n); else PlayerPrefs.SetString(a[1], a[2]);
				break;
			case "frames":
				int count = int.Parse(a[1]);
				// Without a second word each frame lasts 0.02 seconds, one fixed step.
				float dt = a.Count > 2 ? float.Parse(a[2], Inv) : 0.02f;
				for (int i = 0; i < count; i++) Engine.Frame(dt);
				break;
			case "key": Engine.Key(a[1]); break;
			case "mouse": Input.SetMouse(a[1] == "down"); break;
			case "click": Engine.Click(float.Parse(a[1], Inv), float.Parse(a[2], Inv)); break;
			case "axis": Input.SetAxis(a[1], float.Parse(a[2], Inv)); break;
			case "touch":
				// Each touch takes five words: phase, x, y, delta x, delta y; none clears the
				// touches. For example, touch began 10 20 0 0 moved 12 20 2 0 gives two touches,
				// and trailing words short of five are ignored.
				Input.touches = a[1] == "none" ? new Touch[0] : Enumerable.Range(0, (a.Count - 1) / 5).Select(i => new Touch
				{
					phase = (TouchPhase)Enum.Parse(typeof(TouchPhase), a[1 + i * 5], true),
					position = new Vector2(float.Parse(a[2 + i * 5], Inv), float.Parse(a[3 + i * 5], Inv)),
					deltaPosition = new Vector2(float.Parse(a[4 + i * 5], Inv), float.Parse(a[5 + i * 5], Inv))
				}).ToArray();
				break;
			case "screen": Screen.width = int.Parse(a[1]); Screen.height = int.Parse(a[2]); break;
			case "seed": Engine.Seed(int.Parse(a[1])); break;
			case "draws": foreach (string d in Engine.Draws) Console.WriteLine(d); break;
			default: throw new HostError("unknown command " + a[0]);
		}
	}

	GameObject Obj(string name, bool alive = true)
	{
		GameObject o;
		// Looks in named first; when the name is unknown, or its object is destroyed and alive is
		// asked for, it takes the first scene object of that name, such as a clone made by the
		// game, and otherwise keeps what named held.
		if (!named.TryGetValue(name, out o) || (alive && !o)) o = Engine.Scene.FirstOrDefault(x => x.name == name) ?? o;
		// With alive false, a missing or destroyed object gives null rather than an error.
		if (!alive && !o) return null;
		if (!o) throw new HostError("no object " + name);
		return o;
	}

	object Target(string name, Type type)
	{
		if (name == "-") return null;
		GameObject o = Obj(name);
		if (type == typeof(GameObject)) return o;
		Component c = o.GetComponent(type);
		if (c == null) throw new HostError(name + " has no " + type.Name);
		return c;
	}

	static Type FindType(string name)
	{
		// Matches the simple name of any top-level type, ignoring namespaces, searching Global's
		// assembly before GameObject's.
		Type t = new[] { typeof(Global).Assembly, typeof(GameObject).Assembly }.SelectMany(x => x.GetTypes())
			.FirstOrDefault(x => x.Name == name && !x.IsNested);
		if (t == null) throw new HostError("no type " + name);
		return t;
	}

	static MemberInfo Member(Type type, string name, BindingFlags flags)
	{
		MemberInfo m = type.GetField(name, flags) ?? (MemberInfo)type.GetProperty(name, flags);
		if (m == null) throw new HostError("no member " + name + " on " + type.Name);
		return m;
	}

	object Parse(string s, Type t)
	{
		float[] f() => s.Split(',').Select(x => float.Parse(x, Inv)).ToArray();
		// The word null gives a null reference only for reference types.
		if (s == "null" && !t.IsValueType) return null;
		if (t == typeof(string) || t == typeof(object)) return s;
		if (t == typeof(bool)) return bool.Parse(s);
		if (t.IsEnum) return Enum.Parse(t, s, true);
		// Numbers go through double and then Convert, which rounds halves to even for integer
		// types: 2.5 read as an int gives 2, and 2.7 gives 3.
		if (t.IsPrimitive) return Convert.ChangeType(double.Parse(s, Inv), t, Inv);
		if (t == typeof(LayerMask)) return (LayerMask)int.Parse(s);
		if (t == typeof(Vector2)) return new Vector2(f()[0], f()[1]);
		// A Vector3 given only two numbers gets z 0.
		if (t == typeof(Vector3)) return new Vector3(f()[0], f()[1], f().Length > 2 ? f()[2] : 0);
		if (t == typeof(Color) || t == typeof(Color32)) { Color col = new Color(f()[0], f()[1], f()[2], f()[3]); return t == typeof(Color) ? col : (object)(Color32)col; }
		if (t.IsArray)
		{
			// Array items are separated by commas and each is parsed as the element type; an empty
			// string gives an empty array.
			string[] parts = s.Length == 0 ? new string[0] : s.Split(',');
			Array arr = Array.CreateInstance(t.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++) arr.SetValue(Parse(parts[i], t.GetElementType()), i);
			return arr;
		}
		// @name refers to that scene object, or to its component of the wanted type.
		if (s.StartsWith("@")) return Target(s.Substring(1), t);
		if (typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject))
		{
			Type kind = t == typeof(Texture) || t == typeof(Object) ? typeof(Texture2D) : t;
			// Other engine assets are made on demand and cached under type and name, with Texture
			// or Object making a Texture2D; a cached asset that isn't of the wanted type is
			// replaced.
			if (!assets.TryGetValue(kind.Name + "/" + s, out Object asset) || !t.IsInstanceOfType(asset))
				assets[kind.Name + "/" + s] = asset = (Object)Activator.CreateInstance(kind);
			asset.name = s;
			return asset;
		}
		throw new HostError("can't read " + s + " as " + t.Name);
	}

	static string Format(object v)
	{
		// Engine objects print as their name and a destroyed one as null; arrays are joined with
		// commas, and floats keep up to four decimals, so 0.123456 prints 0.1235 and 2 prints 2.
		if (v is Object o) return o ? o.name : "null";
		if (v == null) return "null";
		if (v is Array a) return string.Join(",", a.Cast<object>().Select(Format));
		if (v is float x) return x.ToString("0.####", Inv);
		return Convert.ToString(v, Inv);
	}

	/// <summary>
	/// Marks errors in the command itself, which Run prints without repeating the line.
	/// </summary>
	class HostError : Exception
	{
		public HostError(string message) : base(message) { }
	}
}
