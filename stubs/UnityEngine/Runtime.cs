// Stand-in for the Unity engine's input, GUI, clock, screen, levels, log and stored settings.
// Members marked "host" are there for the example, which plays the engine's part.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public const float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width, height; // host: set by the example
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Touch[] touches = new Touch[0]; // host: fingers held, from the bottom left
		public static string keyUp; // host: key released this frame
		public static KeyCode? keyDown; // host: key pressed this frame

		public static bool GetKeyUp(string key) => key == keyUp;
		public static bool GetKeyDown(KeyCode key) => key == keyDown;
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => touches[index];
	}

	public class Texture : Object {}
	public class GUISkin : Object {}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Vector2? tap; // host: this frame's tap, from the top left

		public static bool Button(Rect r, Texture image) =>
			tap is Vector2 t && t.x >= r.x && t.x < r.x + r.width && t.y >= r.y && t.y < r.y + r.height;
	}

	public static class Application
	{
		public static string loading; // host: the level to swap in at the end of the frame
		public static void LoadLevel(string name) => loading = name;
	}

	public static class Debug
	{
		public static void LogError(object message) => System.Console.WriteLine("error " + message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
		public static void Save() {}
	}
}
