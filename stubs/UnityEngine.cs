// Stand-in for the Unity engine, not a rebuild: the members of its API that src/, example/ and tests/
// call, in plain code. Scenes are built in code by example/; Engine.Step plays one frame as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// False when null or destroyed, as in Unity.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>
		/// Takes effect at once, unlike Unity, which delays destruction to the end of the frame. A
		/// component leaves its object's list now; a destroyed GameObject is only flagged, and its
		/// components and children are left as they are.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
		}

		public override string ToString() { return name; }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";

		// A new object belongs to the loaded scene.
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value) { active = value; }

		// Awake and Start come at the next Engine.Step, so a scene builder sets fields first.
		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, which calls Awake inside AddComponent on an active object, nothing on
			// the component runs here.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		// Only objects active in the hierarchy are found.
		public static GameObject Find(string name) { return Engine.objects.Find(g => g.name == name && g.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return Engine.objects.Find(g => g.tag == tag && g.activeInHierarchy); }

		// Calls the method, private too, on every component; the physics messages come this way too.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Engine.Call(c, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Unlike Unity, which composes a rotation about the local axes, this adds each Euler
		/// component and wraps it into 0..360: Wrap(-30) = (-30 % 360 + 360) % 360 = 330.
		/// </summary>
		public void Rotate(Vector3 eulers)
		{
			Vector3 e = localEulerAngles + eulers;
			localEulerAngles = new Vector3(Wrap(e.x), Wrap(e.y), Wrap(e.z));
		}

		static float Wrap(float angle) { return (angle % 360 + 360) % 360; }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		// Runs to the first yield now, as Unity does.
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null)); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { StartCoroutine(Invoking(methodName, time, repeatRate)); }

		IEnumerator Invoking(string methodName, float time, float repeatRate)
		{
			yield return new WaitForSeconds(time);
			do {
				Engine.Call(this, methodName, null);
				yield return new WaitForSeconds(repeatRate);
			} while (repeatRate > 0);
		}
	}

	/// <summary>
	/// Plays frames as Unity's player loop does, for the example and the tests.
	/// </summary>
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static string levelToLoad;
		static double clock;
		static int frame;
		// Builds a scene's objects as its scene file would; called when a level loads.
		public static Action<string> buildScene;

		public static IEnumerable<GameObject> sceneObjects { get { return objects; } }

		/// <summary>
		/// One frame: a pending LoadLevel, Awake on every new active component, then Start, Update and
		/// the coroutines. Time and waits are scaled by Time.timeScale.
		/// </summary>
		public static void Step(float deltaTime = 0.02f)
		{
			if (levelToLoad != null) {
				foreach (GameObject g in objects) {
					g.destroyed = true;
					g.components.ForEach(c => c.destroyed = true);
				}
				objects.Clear();
				routines.Clear();
				// Each scene brings its own lighting; the builder sets it where the scene file would.
				RenderSettings.skybox = null;
				RenderSettings.ambientLight = new Color();
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
				if (buildScene != null)
					buildScene(Application.loadedLevelName);
			}
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			clock += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.awoken) {
					b.awoken = true;
					Call(b, "Awake", null);
				}
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started) {
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "Update", null);
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (r.frame < frame && clock >= r.resumeAt)
					Advance(r);
			}
		}

		/// <summary>
		/// Steps frames for this many unscaled seconds.
		/// </summary>
		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (float t = 0; t < seconds; t += deltaTime)
				Step(deltaTime);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is MonoBehaviour b)
							list.Add(b);
			return list;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
		}

		static void Advance(Routine r)
		{
			if (!r.body.MoveNext()) {
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.resumeAt = clock + (wait == null ? 0 : wait.seconds);
			r.frame = frame;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		internal static bool Call(object target, string name, object value)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null)
				return false;
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public static class Mathf
	{
		/// <summary>
		/// Gradient noise: smooth, in 0..1, 0.5 on every whole-number point.
		/// </summary>
		public static float PerlinNoise(float x, float y)
		{
			int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
			float fx = x - x0, fy = y - y0, u = Fade(fx);
			float bottom = Lerp(Dot(x0, y0, fx, fy), Dot(x0 + 1, y0, fx - 1, fy), u);
			float top = Lerp(Dot(x0, y0 + 1, fx, fy - 1), Dot(x0 + 1, y0 + 1, fx - 1, fy - 1), u);
			return Lerp(bottom, top, Fade(fy)) * 0.7071f + 0.5f;
		}

		static float Fade(float t) { return t * t * t * (t * (t * 6 - 15) + 10); }
		static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

		// The lattice point's gradient is a unit vector at a hashed angle.
		static float Dot(int ix, int iy, float dx, float dy)
		{
			uint h = (uint)(ix * 73856093 ^ iy * 19349663);
			h ^= h >> 13;
			h *= 0x5bd1e995;
			h ^= h >> 15;
			double angle = h / (double)uint.MaxValue * 2 * Math.PI;
			return (float)(Math.Cos(angle) * dx + Math.Sin(angle) * dy);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, while Unity's Random.value can.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
		// The max is left out.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for this run and only ints are kept, unlike Unity, which
		/// saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) { int v; return ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// Takes effect at the next Engine.Step.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Material : Object { public int renderQueue; }
	public class Sprite : Object { }
	public class Light : Component { public Color color; }
	public class Collider : Component { }
	public class BoxCollider : Collider { }
	public class Rigidbody : Component { public bool isKinematic; }

	public class Collision
	{
		public Transform transform;
		public Collision(Transform transform) { this.transform = transform; }
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Unity's getter returns a copy of the array; here the field itself is shared, so writing
		/// an element changes the renderer.
		/// </summary>
		public Material[] sharedMaterials = new Material[0];
		public Material sharedMaterial { get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; } }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true until Stop, unlike Unity, where it turns false when a clip that
		/// does not loop ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		/// <summary>
		/// withChildren is ignored.
		/// </summary>
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop(bool withChildren) { isPlaying = false; }
	}

	public class Animation : Component
	{
		public bool isPlaying;
		public string clip;
		/// <summary>
		/// Nothing here clears isPlaying, so a played animation reports playing from then on,
		/// unlike Unity, where it stops when the clip ends.
		/// </summary>
		public void Play(string animation) { clip = animation; isPlaying = true; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WWW
	{
		// Encodes as a form does: a space becomes '+'.
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public class AddComponentMenuAttribute : Attribute { public AddComponentMenuAttribute(string menuName) { } }
	public class RequireComponentAttribute : Attribute { public RequireComponentAttribute(Type requiredComponent) { } }
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; }
	public class Button : Component { public bool interactable = true; }

	public class Image : Component
	{
		float fill = 1;
		public Sprite sprite;
		public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
	}
}
