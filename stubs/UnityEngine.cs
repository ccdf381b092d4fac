// A plain stand-in for the Unity engine: only the members that the scripts, stubs and example call,
// with a frame loop on simulated time (Engine) that runs the scripts as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		public static bool quit;
		internal static string next;
		internal static KeyCode key;
		internal static List<Coroutine> routines = new List<Coroutine>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void Load(string name) {
			scene = new List<GameObject>();
			routines.Clear();
			next = null;
			scenes[name]();
		}

		// Runs one frame of dt seconds with key pressed; true when a scene was loaded at its end.
		public static bool Frame(float dt, KeyCode pressed) {
			Time.deltaTime = dt;
			Time.time += dt;
			key = pressed;
			foreach (MonoBehaviour b in Behaviours()) if (!b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in Behaviours()) Call(b, "Update", null);
			foreach (Coroutine c in routines.ToArray()) {
				if (!c.owner.gameObject.active) routines.Remove(c);
				else if (c.child == null && c.wake <= Time.time) c.Step();
			}
			if (next == null) return false;
			Load(next);
			return true;
		}

		static List<MonoBehaviour> Behaviours() {
			return scene.Where(g => g.active).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		// Calls a script's method by name, as Unity calls Start, Update and messages; true when it has one.
		internal static bool Call(MonoBehaviour b, string name, object arg) {
			for (Type t = b.GetType(); t != null; t = t.BaseType) {
				MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				try {
					IEnumerator e = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) as IEnumerator;
					if (e != null) b.StartCoroutine(e);
				} catch (TargetInvocationException ex) {
					Debug.Log(ex.InnerException);
				}
				return true;
			}
			return false;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Coroutine parent, child;
		internal float wake;

		internal void Step() {
			try {
				if (routine.MoveNext()) {
					WaitForSeconds w = routine.Current as WaitForSeconds;
					wake = Time.time + (w == null ? 0 : w.seconds);
					child = routine.Current as Coroutine;
					if (!Engine.routines.Contains(child)) child = null;
					if (child != null) child.parent = this;
					return;
				}
			} catch (Exception ex) {
				// A routine that throws stops, and so does the one that waits for it.
				Debug.Log(ex);
				parent = null;
			}
			Engine.routines.Remove(this);
			if (parent != null && Engine.routines.Contains(parent)) {
				parent.child = null;
				parent.Step();
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Object {
		public static GameObject Instantiate(GameObject original) {
			// The clone is always active and gets no children, unlike Unity, which copies the
			// original's active state and its child objects.
			GameObject go = new GameObject(original.name + "(Clone)");
			go.components.Clear();
			foreach (Component c in original.components) go.Add((Component)c.MemberwiseClone());
			go.transform = go.GetComponent<Transform>();
			return go;
		}
	}

	public class GameObject : Object {
		public string name;
		public bool active = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }
		public Component AddComponent(string className) { return Add((Component)Activator.CreateInstance(Type.GetType(className))); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.active && g.name == name); }

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool taken = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) taken |= Engine.Call(b, methodName, value);
			if (!taken && options == SendMessageOptions.RequireReceiver) throw new MissingMethodException(name + " has no " + methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(c);
			c.Step();
			return c;
		}
	}

	/// <summary>
	/// Unlike Unity's, this AudioSource holds no clip and plays nothing; it keeps only its enabled
	/// flag.
	/// </summary>
	public class AudioSource : Behaviour { }

	public class RequireComponent : Attribute {
		/// <summary>
		/// The type is ignored: Unity adds the required component along with the script, but this
		/// stub adds nothing.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum KeyCode { None, Escape }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return a * (1 / d); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return key == Engine.key; }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.next = name; }
		/// <summary>
		/// Only sets the flag, which Main's loop and the tests read. Unity closes the player, but
		/// here Frame still runs if it is called.
		/// </summary>
		public static void Quit() { Engine.quit = true; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max itself never comes back, while Unity's float Range can
		/// return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	// Kept in a small text file in the working folder, so settings last from one run to the next.
	public static class PlayerPrefs {
		const string file = "playerprefs.txt";
		static Dictionary<string, string> prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static string GetString(string key) { string value; return prefs.TryGetValue(key, out value) ? value : ""; }
		public static int GetInt(string key) { int value; int.TryParse(GetString(key), out value); return value; }
		public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
		/// <summary>
		/// Each change rewrites the whole file at once, unlike Unity, which writes to disk only on
		/// PlayerPrefs.Save or at quit.
		/// </summary>
		public static void SetString(string key, string value) { prefs[key] = value; Save(); }
		public static void DeleteAll() { prefs.Clear(); Save(); }
		static void Save() { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }
	}
}
