// A plain stand-in for the Unity engine, which cannot run here. It holds only the members that
// src/, the start and the tests call, and its Engine loop does the engine's part: Start, the fixed
// steps with their audio, and quit, each message called by its name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public enum KeyCode { A, D, Space, UpArrow, DownArrow, LeftArrow, RightArrow, LeftCommand }

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Set (float newX, float newY, float newZ) {
			x = newX;
			y = newY;
			z = newZ;
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	/// <summary>
	/// A position and a rotation; the rotation turns this object's own axes into the world's.
	/// </summary>
	public class Transform {
		public Vector3 position;
		private System.Numerics.Quaternion rotation = System.Numerics.Quaternion.Identity;

		/// <summary>
		/// Moves by translation, given in this object's own space.
		/// </summary>
		public void Translate (Vector3 translation) {
			System.Numerics.Vector3 move = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(translation.x, translation.y, translation.z), rotation);
			position = new Vector3(position.x + move.X, position.y + move.Y, position.z + move.Z);
		}

		/// <summary>
		/// Turns by degrees about this object's own axes: z first, then x, then y, as Unity does.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			float rad = MathF.PI / 180;
			rotation = rotation * System.Numerics.Quaternion.CreateFromYawPitchRoll(yAngle * rad, xAngle * rad, zAngle * rad);
		}

		/// <summary>
		/// Gives a world point in this object's own space.
		/// </summary>
		public Vector3 InverseTransformPoint (Vector3 point) {
			System.Numerics.Vector3 local = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(point.x - position.x, point.y - position.y, point.z - position.z), System.Numerics.Quaternion.Conjugate(rotation));
			return new Vector3(local.X, local.Y, local.Z);
		}

		/// <summary>
		/// This object's own z axis in world space.
		/// </summary>
		public Vector3 forward {
			get {
				System.Numerics.Vector3 ahead = System.Numerics.Vector3.Transform(System.Numerics.Vector3.UnitZ, rotation);
				return new Vector3(ahead.X, ahead.Y, ahead.Z);
			}
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Light : Component {
		public float intensity;
		public float range;
	}

	public class GameObject {
		public string name;
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The first GameObject in the scene with this name, or null.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name);
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		/// <summary>
		/// A random float from min to max.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Mathf {
		/// <summary>
		/// Runs t back and forth between 0 and length.
		/// </summary>
		public static float PingPong (float t, float length) {
			float wrapped = t - MathF.Floor(t / (length * 2)) * length * 2;
			return length - MathF.Abs(wrapped - length);
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}

		/// <summary>
		/// Takes a key's name as Unity does, such as "a" or "space".
		/// </summary>
		public static bool GetKey (string name) {
			return GetKey(Enum.Parse<KeyCode>(name, true));
		}

		/// <summary>
		/// "Horizontal" is the right arrow less the left, "Vertical" the up arrow less the down.
		/// </summary>
		public static float GetAxis (string axisName) {
			if (axisName == "Horizontal") {
				return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
			}
			return (GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.DownArrow) ? 1 : 0);
		}
	}

	/// <summary>
	/// The engine's loop over the scene: every GameObject made goes into it.
	/// </summary>
	public static class Engine {
		/// <summary>
		/// Seconds a fixed step takes.
		/// </summary>
		public const float step = 0.02f;
		public const int samplerate = 44100;
		internal static List<GameObject> objects = new List<GameObject>();
		private static int steps;
		private static bool started;

		/// <summary>
		/// Empties the scene and sets the clock back, as loading a new scene does.
		/// </summary>
		public static void Clear () {
			objects.Clear();
			steps = 0;
			started = false;
			Time.time = 0;
			Time.deltaTime = 0;
		}

		/// <summary>
		/// Runs one fixed step with these keys held; Start comes first, once, before the first step.
		/// </summary>
		public static void Step (IEnumerable<KeyCode> keys) {
			Begin();
			Input.held = new HashSet<KeyCode>(keys);
			steps++;
			Time.time = steps * step;
			Time.deltaTime = step;
			Send("FixedUpdate");
			Send("Update");
			// Each component gets a stereo buffer of this step's samples.
			int frames = (int)MathF.Round(samplerate * step);
			foreach (Component component in Components()) {
				Call(component, "OnAudioFilterRead", new float[frames * 2], 2);
			}
		}

		public static void Quit () {
			Begin();
			Send("OnApplicationQuit");
		}

		private static void Begin () {
			if (!started) {
				started = true;
				Send("Start");
			}
		}

		private static List<Component> Components () {
			List<Component> all = new List<Component>();
			foreach (GameObject o in objects) {
				all.AddRange(o.components);
			}
			return all;
		}

		private static void Send (string message) {
			foreach (Component component in Components()) {
				Call(component, message);
			}
		}

		private static void Call (Component component, string message, params object[] args) {
			MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				method.Invoke(component, args);
			}
		}
	}
}
