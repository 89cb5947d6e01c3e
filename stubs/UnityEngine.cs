// Stand-in for the Unity engine, which hosts these scripts and is not rebuilt here: only the
// members that src/ calls, plus the frame loop (Engine) and the lists that the host in example/
// drives. Positions are world positions, stored as set; there is no physics and no rendering.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		/// <summary>
		/// Only the flag changes: unlike Unity, no OnEnable or OnDisable is sent.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		/// <summary>
		/// Unlike Unity, Awake is never called; a script's first call is Start, in the next frame
		/// that finds its object active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// A script without the method is skipped silently, where Unity's default SendMessage logs
		/// an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(b, methodName, value);
		}
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag); }
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		// Runs after that much game (scaled) time, even if the object is deactivated meanwhile.
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }
	}

	public class Collider : Component { }
	public class Rigidbody : Component { public bool isKinematic; }

	public class Transform : Component
	{
		const float deg = 180 / MathF.PI;
		List<Transform> children = new List<Transform>();
		Vector3 angles;
		public Transform parent { get; private set; }
		/// <summary>
		/// A plain field per object: moving a parent leaves its children where they are, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public int childCount { get { return children.Count; } }
		// Each angle is kept in [0, 360), as Unity reports them.
		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(wrap(value.x), wrap(value.y), wrap(value.z)); }
		}
		static float wrap(float a) { return (a % 360 + 360) % 360; }

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
		public Transform GetChild(int index) { return children[index]; }
		public int GetSiblingIndex() { return parent.children.IndexOf(this); }
		public void Rotate(float x, float y, float z) { eulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z); }
		// Heading from x and z, pitch from y (a positive pitch looks down).
		public void LookAt(Transform target)
		{
			float dx = target.position.x - position.x, dy = target.position.y - position.y, dz = target.position.z - position.z;
			eulerAngles = new Vector3(-MathF.Atan2(dy, MathF.Sqrt(dx * dx + dz * dz)) * deg, MathF.Atan2(dx, dz) * deg, 0);
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			float n = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z), kx = axis.x / n, ky = axis.y / n, kz = axis.z / n;
			float c = MathF.Cos(angle / deg), s = MathF.Sin(angle / deg);
			float vx = position.x - point.x, vy = position.y - point.y, vz = position.z - point.z;
			float d = (kx * vx + ky * vy + kz * vz) * (1 - c);
			position = new Vector3(point.x + vx * c + (ky * vz - kz * vy) * s + kx * d,
				point.y + vy * c + (kz * vx - kx * vz) * s + ky * d,
				point.z + vz * c + (kx * vy - ky * vx) * s + kz * d);
			Rotate(kx * angle, ky * angle, kz * angle);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// Every frame counts as exactly 1/60 s, scaled, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime { get { return Engine.frame * timeScale; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which keeps them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static void LoadLevel(int index) { Engine.pending = index; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class AudioListener { public static float volume = 1; }

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

	// The frame loop that the host drives, with the scene builders by build index.
	public static class Engine
	{
		public const float frame = 1f / 60;
		public static Action[] scenes;
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<(MonoBehaviour b, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static float time;
		internal static int pending = -1;

		public static void Run(float seconds)
		{
			Load();
			for (int i = 0; i < MathF.Round(seconds / frame); i++)
			{
				Frame();
				Load();
			}
		}
		static void Load()
		{
			if (pending < 0) return;
			objects.Clear();
			invokes.Clear();
			Application.loadedLevel = pending;
			pending = -1;
			scenes[Application.loadedLevel]();
		}
		static void Frame()
		{
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.gameObject.activeInHierarchy) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
			time += Time.deltaTime;
			foreach (var i in invokes.ToArray())
				if (Time.timeScale > 0 && i.due <= time && invokes.Remove(i)) Call(i.b, i.method);
		}
		static MonoBehaviour[] Behaviours() { return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray(); }
		// Calls a script's method, public or not; what it throws is printed, as Unity's console does.
		public static void Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { m?.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Console.WriteLine(b.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text; }
}
