// Stand-in for the Unity engine (UnityEngine): its values, statics and player prefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static Vector2 zero => new Vector2(0, 0);

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Bounds {
		public Vector3 size;
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;

		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random {
		static System.Random random = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, while Unity's Random.value can.
		/// </summary>
		public static float value => (float)random.NextDouble();
	}

	public static class Debug {
		public static void Log(object message) {
			World.output(message.ToString());
		}
	}

	public static class Time {
		/// <summary>
		/// Fixed at one thirtieth of a second, where Unity measures each real frame.
		/// </summary>
		public static float deltaTime = 1f / 30;
	}

	public static class Screen {
		public const int width = 1280, height = 720;
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public static class Application {
		public static int targetFrameRate;

		public static void OpenURL(string url) {
			World.output("open: " + url);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, up;

		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;
	}

	public static class PlayerPrefs {
		static string path => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> all => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => all.TryGetValue(key, out var v) ? v : 0;
		public static bool HasKey(string key) => all.ContainsKey(key);

		/// <summary>
		/// Rewrites the whole file on every call, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) {
			all[key] = value;
			File.WriteAllLines(path, all.Select(p => p.Key + " " + p.Value));
		}
	}
}
