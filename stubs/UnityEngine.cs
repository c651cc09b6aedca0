// Plain stand-in for the Unity engine: messages are methods found by name; Engine is a stand-in-only
// frame loop; no physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	// Only carries Euler angles, which are not wrapped.
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0, 1);
		public static Color green => new Color(0, 1, 0, 1);
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Engine {
		static int frames;

		// Empties the scene and resets the clock.
		public static void NewScene() {
			GameObject.scene.Clear();
			frames = 0;
			Time.time = Time.deltaTime = 0;
		}

		// Runs the given seconds in frames of 0.02 s; a scene's first frame is at time 0.
		public static void Run(float seconds) {
			for (int n = (int)Math.Round(seconds * 50) + (frames == 0 ? 1 : 0); n > 0; n--) {
				Time.deltaTime = frames == 0 ? 0 : 0.02f;
				Time.time = frames++ / 50f;
				foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) b.Begin();
				foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) b.Call("Update");
				foreach (var b in Object.FindObjectsOfType<MonoBehaviour>()) b.Resume();
			}
		}
	}

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject from, Transform parent) {
			var go = new GameObject(from.name) { tag = from.tag };
			foreach (var c in from.components) {
				// MemberwiseClone also copies the awoken and started flags and shares the list of
				// pending waits, so a clone of a behaviour that already ran Awake or Start skips
				// them, while in Unity each copy gets its own. Fields pointing into the copied
				// tree keep pointing at the original's, which Unity would repoint to the copies.
				var copy = (Component)c.MemberwiseClone();
				if (copy is Transform t) {
					t.children = new();
					t.parent = parent;
					parent?.children.Add(t);
				}
				go.Add(copy);
			}
			foreach (var child in from.transform.children) Copy(child.gameObject, go.transform);
			return go;
		}

		/// <summary>
		/// Removal happens at once and sends only OnDisable, whereas Unity's Destroy waits until
		/// the end of the frame and also sends OnDestroy.
		/// </summary>
		public static void Destroy(Object obj) {
			foreach (var g in ((GameObject)obj).Tree().ToList()) {
				g.SetActive(false);
				GameObject.scene.Remove(g);
			}
		}

		/// <summary>
		/// Only an object's own active flag counts, so a child of an inactive parent is still
		/// found, whereas Unity checks activeInHierarchy; Find does the same.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
		public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new();
		internal List<Component> components = new();
		public string tag;
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() => Add(new T());

		// A RectTransform replaces the Transform.
		internal T Add<T>(T c) where T : Component {
			c.gameObject = this;
			if (c is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			if (activeSelf && c is MonoBehaviour m) m.Enable();
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			activeSelf = value;
			foreach (var m in components.OfType<MonoBehaviour>().ToList()) {
				if (value) m.Enable();
				else m.Call("OnDisable");
			}
		}

		public static GameObject Find(string name) => scene.Find(g => g.activeSelf && g.name == name);

		/// <summary>
		/// A message no behaviour handles is ignored silently, whereas Unity's default
		/// RequireReceiver logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			foreach (var m in components.OfType<MonoBehaviour>().ToList()) m.Call(methodName, value);
		}

		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// Only the position passes through the hierarchy.
	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
		public Transform parent { get; internal set; }
		internal List<Transform> children = new();

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public Quaternion rotation {
			get => new Quaternion { eulerAngles = localEulerAngles };
			set => localEulerAngles = value.eulerAngles;
		}

		public void SetParent(Transform p) {
			var world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}

		public Transform GetChild(int index) => children[index];
		public void Rotate(float x, float y, float z) => localEulerAngles += new Vector3(x, y, z);

		// Only turns: the one caller turns about the own position.
		public void RotateAround(Vector3 point, Vector3 axis, float angle) => localEulerAngles += axis * angle;
	}

	public class RectTransform : Transform { }
	public class Collider : Component { }

	public class TextMesh : Component {
		public string text;
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	// One texture: the offset under any name is the main texture's.
	public class Material {
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string name, Vector2 value) => mainTextureOffset = value;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class MonoBehaviour : Component {
		bool awoken, started;
		// Pending Invokes (no enumerator) and coroutines, with the time each is due.
		List<(string name, IEnumerator run, float due)> waits = new();

		internal object Call(string message, object arg = null) {
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
		}

		internal void Enable() {
			if (!awoken) Call("Awake");
			awoken = true;
			Call("OnEnable");
		}

		internal void Begin() {
			if (!started) Call("Start");
			started = true;
		}

		internal void Resume() {
			foreach (var w in waits.ToList())
				if (w.due <= Time.time && waits.Remove(w)) {
					if (w.run == null) Call(w.name);
					else Step(w.name, w.run);
				}
		}

		void Step(string name, IEnumerator run) {
			// A yield of null is due at once, so a coroutine started from Update steps again later
			// in that same frame, whereas Unity resumes it in the next frame.
			if (run.MoveNext()) waits.Add((name, run, Time.time + ((run.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public void Invoke(string methodName, float time) => waits.Add((methodName, null, Time.time + time));
		public void CancelInvoke(string methodName) => waits.RemoveAll(w => w.name == methodName && w.run == null);
		public void StartCoroutine(string methodName) => Step(methodName, (IEnumerator)Call(methodName));
		public void StopCoroutine(string methodName) => waits.RemoveAll(w => w.name == methodName && w.run != null);
	}

	public static class Resources {
		static Dictionary<string, Object> assets = new();

		// Stand-in only: registers an asset; a prefab is no scene object.
		public static void Add(string path, GameObject asset) {
			GameObject.scene.RemoveAll(asset.Tree().Contains);
			assets[path] = asset;
		}

		public static Object Load(string path, Type systemTypeInstance) => assets.TryGetValue(path, out var a) && systemTypeInstance.IsInstanceOfType(a) ? a : null;
	}
}

namespace UnityEngine.UI {
	public class Graphic : MonoBehaviour {
		public Color color;
	}

	public class Text : Graphic {
		public string text;
	}
}
