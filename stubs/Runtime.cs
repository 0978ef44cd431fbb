// Stand-in for UnityEngine's runtime services: Time, Input, Screen, PlayerPrefs (in memory),
// Application (level loads, Quit and OpenURL as log lines), Debug (standard output), Resources
// (blank textures), Handheld, and the immediate-mode GUI with its record of what was drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum KeyCode { Escape, Space }
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		internal static bool mouse;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString()); }
		/// <summary>
		/// A key name that Unity does not know gives false here, unlike Unity, which throws.
		/// </summary>
		public static bool GetKeyDown(string name) { return Engine.keys.Contains(name.ToLowerInvariant()); }
		public static bool GetMouseButton(int button) { return button == 0 && mouse; }
		/// <summary>
		/// An axis that was never set gives 0 here, unlike Unity, which throws for an axis the
		/// input manager does not define.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		/// <summary>Stand-in only: holds or releases the mouse button, and sets an axis.</summary>
		public static void SetMouse(bool down) { mouse = down; }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1000;
		public static int height { get; set; } = 600;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { }
	}

	public enum RuntimePlatform { OSXPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static void LoadLevel(int index) { Engine.LoadLevel(index.ToString()); }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static void Quit() { Console.WriteLine("Application.Quit"); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Resources
	{
		/// <summary>
		/// Never null: any path gives a new texture here, unlike Unity, which returns null when no
		/// asset is found.
		/// </summary>
		public static Object Load(string path) { return new Texture2D { name = path }; }
		/// <summary>
		/// The type is ignored here, unlike Unity, which returns only an asset of that type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) { return Load(path); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	[Flags]
	public enum RigidbodyConstraints { FreezePositionY = 4, FreezeAll = 126 }

	public enum EventType { MouseUp = 1, Repaint = 7, Layout = 8 }

	public class Event
	{
		public EventType type;
		public static Event current { get; } = new Event();
	}

	[Serializable]
	public class GUIStyleState
	{
		public Texture2D background;
	}

	[Serializable]
	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
	}

	public static class GUI
	{
		public static bool Button(Rect position, string text) { return Button(position, text, null); }
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Draw("button", text, position);
			return Event.current.type == EventType.MouseUp && position.Contains(Engine.click.Value);
		}
		public static void DrawTexture(Rect position, Texture image) { Draw("texture", image ? image.name : "null", position); }

		internal static void Draw(string kind, string what, Rect position)
		{
			if (Event.current.type == EventType.Repaint) Engine.Draws.Add(kind + " \"" + what + "\" " + position);
		}
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { GUI.DrawTexture(screenRect, texture); }
	}
}
