// Stand-in for the Unity engine (UnityEngine): the objects, components and frame loop that the game's scripts use.
// World is this stand-in's own: the host builds scenes into it and steps its frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class World {
		public static Action<string> output = Console.WriteLine;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static float time;
		internal static string pendingScene;
		static List<(float due, Action act)> timers = new List<(float, Action)>();
		static bool pressNext;
		static GameObject pressed;

		internal static void Later(float delay, Action act) {
			timers.Add((time + delay, act));
		}

		public static void Tap(float x, float y) {
			if (Input.down) Step();
			Input.mousePosition = new Vector3(x, y, 0);
			pressNext = true;
			Step();
		}

		public static void Step() {
			Input.up = Input.down;
			Input.down = pressNext;
			pressNext = false;
			if (pendingScene != null) {
				foreach (var o in objects.ToArray()) if (o.transform.parent == null && !o.kept) Object.Destroy(o);
				var scene = pendingScene;
				pendingScene = null;
				scenes[scene]();
			}
			for (int n = 0; n < objects.Count; n++) {
				var o = objects[n];
				foreach (var m in o.components.OfType<MonoBehaviour>().ToArray())
					if (!m.started && o.activeInHierarchy && !o.destroyed) {
						m.started = true;
						m.Send("Start");
					}
			}
			if (Input.down) {
				pressed = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).FirstOrDefault().collider?.gameObject;
				pressed?.Send("OnMouseDown");
			}
			if (Input.up && pressed != null) {
				pressed.Send("OnMouseUp");
				pressed = null;
			}
			foreach (var o in objects.ToArray()) if (o.activeInHierarchy && !o.destroyed) o.Send("Update");
			foreach (var t in timers.ToArray()) {
				if (t.due > time + 0.001f) continue;
				timers.Remove(t);
				t.act();
			}
			foreach (var o in objects) if (o.activeInHierarchy) foreach (var a in o.components.OfType<Animator>()) a.time += Time.deltaTime * a.speed;
			time += Time.deltaTime;
		}
	}

	public class Object {
		static int lastId;
		int id = ++lastId;
		public virtual string name { get; set; }

		public int GetInstanceID() {
			return id;
		}

		internal virtual Object Copy() {
			var o = (Object)MemberwiseClone();
			o.id = ++lastId;
			return o;
		}

		public static Object Instantiate(Object original) {
			return ((GameObject)original).Clone(null);
		}

		/// <summary>
		/// Removes the object, its children and its parent link at once, whereas Unity waits until
		/// the end of the frame; passing a component instead of a GameObject throws a cast error
		/// here, though Unity would destroy just that component.
		/// </summary>
		public static void Destroy(Object obj) {
			var o = (GameObject)obj;
			o.Remove(true);
			o.transform.parent?.children.Remove(o.transform);
		}

		public static void DestroyObject(Object obj) {
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept, destroyed;
		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name = "New Game Object") {
			this.name = name;
			AddComponent(typeof(Transform));
			World.objects.Add(this);
		}

		public static GameObject Find(string name) {
			return World.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			return Attach((Component)Activator.CreateInstance(type));
		}

		Component Attach(Component c) {
			c.gameObject = this;
			if (c is Transform && components.Count > 0) components[0] = c;
			else components.Add(c);
			return c;
		}

		internal void Send(string message) {
			foreach (var m in components.OfType<MonoBehaviour>().ToArray()) if (m.started) m.Send(message);
		}

		internal GameObject Clone(Transform parent) {
			var o = new GameObject(parent == null ? name + "(Clone)" : name);
			o.activeSelf = activeSelf;
			var t = (Transform)o.Attach((Component)transform.Copy());
			t.children = new List<Transform>();
			if (parent != null) t.SetParent(parent, false);
			foreach (var c in components.Skip(1)) o.Attach((Component)c.Copy());
			foreach (var child in transform.children) child.gameObject.Clone(t);
			return o;
		}

		internal void Remove(bool destroy) {
			World.objects.Remove(this);
			destroyed = destroy;
			foreach (var child in transform.children) child.gameObject.Remove(destroy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name {
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Adds parent offsets only; Unity also applies parent rotation and scale.
		/// </summary>
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// Matches only direct children by exact name, while Unity also accepts a slash-separated
		/// path.
		/// </summary>
		public Transform Find(string n) {
			return children.FirstOrDefault(c => c.name == n);
		}

		/// <summary>
		/// Ignores worldPositionStays and leaves the transform in its old parent's child list;
		/// Unity keeps the world position when it is true and detaches from the old parent.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays) {
			parent = p;
			p.children.Add(this);
		}
	}

	public class RectTransform : Transform {
	}

	public class MonoBehaviour : Component {
		internal bool started;

		/// <summary>
		/// Clones get fresh instances with default field values, where Unity's Instantiate copies
		/// serialized fields.
		/// </summary>
		internal override Object Copy() {
			return (Object)Activator.CreateInstance(GetType());
		}

		internal void Send(string message) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null);
		}

		public void Invoke(string methodName, float time) {
			World.Later(time, () => Send(methodName));
		}

		public void StartCoroutine(IEnumerator routine) {
			// Yielded values are ignored, so every yield waits one frame, unlike Unity, which
			// honours waits such as WaitForSeconds.
			if (routine.MoveNext()) World.Later(Time.deltaTime, () => StartCoroutine(routine));
		}

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Camera : Component {
		public static Camera main => World.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			var unit = 10f / Screen.height;
			return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * unit, transform.position.y + (p.y - Screen.height / 2f) * unit, transform.position.z + p.z);
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteMask : Component {
		public Sprite sprite;
	}

	public class Sprite : Object {
		public Bounds bounds;
	}

	public class Texture2D : Object {
	}

	public class BoxCollider2D : Component {
		public Vector2 size = new Vector2(1, 1);
	}

	public struct RaycastHit2D {
		public BoxCollider2D collider;
		public Transform transform => collider.transform;
	}

	public static class Physics2D {
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction) {
			return World.objects.Where(o => o.activeInHierarchy).Reverse().SelectMany(o => o.components.OfType<BoxCollider2D>())
				.Where(c => Math.Abs(origin.x - c.transform.position.x) <= c.size.x / 2 && Math.Abs(origin.y - c.transform.position.y) <= c.size.y / 2)
				.Select(c => new RaycastHit2D { collider = c }).ToArray();
		}
	}

	public class Animator : Component {
		public float speed = 1;
		public string state = "";
		internal float time;

		public void Play(string stateName, int layer, float normalizedTime) {
			state = stateName;
			time = normalizedTime;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { normalizedTime = time };
		}
	}

	public struct AnimatorStateInfo {
		public float normalizedTime;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		public float volume = 1;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1) {
			World.output("sound: " + clip.name);
		}

		public void Play() {
			World.output("music: " + clip.name);
		}

		public void Stop() {
			World.output("stop: " + name);
		}
	}

	public static class Resources {
		static Dictionary<string, List<Object>> assets = new Dictionary<string, List<Object>>();

		public static void Add(string path, Object asset) {
			if (!assets.ContainsKey(path)) assets[path] = new List<Object>();
			assets[path].Add(asset);
			(asset as GameObject)?.Remove(false);
		}

		public static Object Load(string path) {
			return Load<Object>(path);
		}

		public static T Load<T>(string path) where T : Object {
			return LoadAll<T>(path).FirstOrDefault();
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			return assets.TryGetValue(path, out var list) ? list.OfType<T>().ToArray() : new T[0];
		}
	}

	public class HideInInspector : Attribute {
	}

	public class WaitForEndOfFrame {
	}
}
