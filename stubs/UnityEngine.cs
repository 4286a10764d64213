// A stand-in for the Unity engine: what the game calls, with Unity's meaning, and the frame loop
// (Engine.RunFrame) that the host drives. No physics, no hierarchy (local = world).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		/// <summary>
		/// Removes the object at once, unlike Unity, which destroys it at the end of the frame;
		/// destroying a component does nothing here.
		/// </summary>
		public static void Destroy(Object obj) { if (obj is GameObject g) Engine.scene.Remove(g); }
	}

	public class GameObject: Object {
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();
		internal List<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>().ToList();

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }
		/// <summary>
		/// Here Awake waits for the next RunFrame or SetActive, whereas Unity calls it inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T: Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value) {
			bool enable = value && !activeSelf;
			activeSelf = value;
			if (enable) behaviours.ForEach(b => b.enable());
		}
		public void SendMessage(string methodName, object value) => behaviours.ForEach(b => b.call(methodName, value));
	}

	public class Component: Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour: Component {
		internal bool awake, started;
		internal void call(string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(this, m.GetParameters().Length > 0 ? new[] { value } : null);
		}
		internal void enable() { if (!awake) { awake = true; call("Awake"); } call("OnEnable"); }
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add((this, methodName, Time.time + time, repeatRate));
	}

	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		internal static List<(MonoBehaviour target, string method, float due, float rate)> invokes = new();

		public static void Reset() { scene.Clear(); invokes.Clear(); Time.time = 0; Time.timeScale = 1; PlayerPrefs.DeleteAll(); }

		public static void RunFrame(int frames = 1) {
			for (int f = 0; f < frames; f++) {
				// Every frame lasts 0.02 scaled seconds and runs FixedUpdate once, unlike Unity's
				// measured frame time and separate fixed step.
				Time.deltaTime = 0.02f * Time.timeScale;
				each(b => { if (!b.awake) b.enable(); });
				each(b => { if (!b.started) { b.started = true; b.call("Start"); } });
				if (Time.timeScale > 0) each(b => b.call("FixedUpdate"));
				each(b => b.call("Update"));
				each(b => b.call("LateUpdate"));
				for (int i = 0; i < invokes.Count; i++) {
					var c = invokes[i];
					if (c.due > Time.time || !scene.Contains(c.target.gameObject)) continue;
					if (c.rate > 0) invokes[i] = c with { due = c.due + c.rate }; else invokes.RemoveAt(i--);
					c.target.call(c.method);
				}
				Time.time += Time.deltaTime;
			}
		}

		static void each(Action<MonoBehaviour> action) {
			foreach (GameObject g in scene.ToList()) if (g.activeSelf && scene.Contains(g)) g.behaviours.ForEach(action);
		}
	}

	public class Transform: Component {
		public Vector3 position, localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Vector3 localPosition { get => position; set => position = value; }
		public Quaternion localRotation { get => rotation; set => rotation = value; }
		public Vector3 forward { get {
			Vector3 e = rotation.eulerAngles * (MathF.PI / 180);
			return new Vector3(MathF.Sin(e.y) * MathF.Cos(e.x), -MathF.Sin(e.x), MathF.Cos(e.y) * MathF.Cos(e.x));
		} }
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3();
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector4 {
		public float x, y, z, w;
		public static Vector4 zero => new Vector4();
		public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
	}

	// kept as its Euler angles in 0..360
	public struct Quaternion {
		public Vector3 eulerAngles { get; private set; }
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(wrap(x), wrap(y), wrap(z)) };
		static float wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public static class Mathf {
		public static float Abs(float f) => Math.Abs(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
		public static float Pow(float f, float p) => MathF.Pow(f, p);
	}

	public static class Random {
		static System.Random random = new System.Random();
		// both ends inclusive
		public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
	}

	public static class Time { public static float time, deltaTime, timeScale = 1; }
	/// <summary>
	/// These are settable here so the host can change the size; in Unity they are read-only.
	/// </summary>
	public static class Screen { public static int width, height; }

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Color32 {
		Color color;
		public Color32(byte r, byte g, byte b, byte a) { color = new Color(r / 255f, g / 255f, b / 255f, a / 255f); }
		public static implicit operator Color(Color32 c) => c.color;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs are kept in memory only, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, object> saved = new Dictionary<string, object>();
		public static int GetInt(string key) => saved.TryGetValue(key, out object v) ? (int)v : 0;
		public static void SetInt(string key, int value) => saved[key] = value;
		public static string GetString(string key, string defaultValue) => saved.TryGetValue(key, out object v) ? (string)v : defaultValue;
		public static void SetString(string key, string value) => saved[key] = value;
		public static void DeleteAll() => saved.Clear();
	}

	public class RequireComponent: Attribute { public RequireComponent(Type type) { } }
	public class TextMesh: Component { public string text; }
	public class Renderer: Component { public Material material; }
	public class Material: Object { }
	public class Sprite: Object { }
	public class AudioClip: Object { }
	public class ParticleSystem: Component { public float emissionRate; }
	public class Collision { public GameObject gameObject; }
	public enum ForceMode { Impulse }

	// Plays nothing aloud: the host reads what was played.
	public class AudioSource: Component {
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) => played.Add(clip);
	}

	public class Rigidbody: Component {
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(Vector3 impulse, ForceMode mode) => velocity = velocity + impulse * (1 / mass);
	}
}

namespace UnityEngine.UI {
	public class Text: Component { public string text; public Color color; }
	public class Image: Component { public Sprite sprite; public Color color; }
}
