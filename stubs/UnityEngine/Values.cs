// Stand-in for the Unity engine (not Unity itself): the values and services that src/ calls,
// written from those callers alone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 up = new Vector2(0, 1);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator *(Vector2 v, float d)
		{
			return new Vector2(v.x * d, v.y * d);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Unity's identity is the rotation (0, 0, 0, 1), but this stub's Quaternion holds no
		/// values at all.
		/// </summary>
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Rolls start from seed 1 here, so every run repeats them, whereas Unity seeds its
		/// generator with a different value at each startup.
		/// </summary>
		static System.Random rolls = new System.Random(1);

		public static int seed { set { rolls = new System.Random(value); } }

		public static float Range(float min, float max)
		{
			return min + (float)rolls.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Here it is a fixed 0.02 seconds on every read, whereas Unity's value follows the real
		/// frame time outside FixedUpdate.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public enum KeyCode { P, Escape }

	// What the start or a test sets for the coming frame; a key counts as down for one frame.
	public static class Input
	{
		public static readonly List<Touch> touches = new List<Touch>();
		public static readonly bool[] mouse = new bool[3];
		public static KeyCode? keyDown;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetMouseButton(int button)
		{
			return mouse[button];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	// Floats kept a line each, "key value", in a text file in the working folder.
	public static class PlayerPrefs
	{
		public const string file = "PlayerPrefs.txt";

		static Dictionary<string, float> Read()
		{
			Dictionary<string, float> saved = new Dictionary<string, float>();
			if (File.Exists(file))
				foreach (string line in File.ReadAllLines(file))
				{
					string[] pair = line.Split(' ');
					saved[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
				}
			return saved;
		}

		public static float GetFloat(string key)
		{
			float value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetFloat(string key, float value)
		{
			Dictionary<string, float> saved = Read();
			saved[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, float> pair in saved)
				lines.Add(pair.Key + " " + pair.Value.ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void Quit()
		{
			Engine.quitting = true;
		}
	}
}
