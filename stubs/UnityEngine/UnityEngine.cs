// Stand-in for the Unity engine: the members the game's scripts call, kept in memory and run by Host's
// frame loop. There is no renderer, physics engine or sound: art and clips are blank placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		/// <summary>
		/// Returns the bare name, whereas Unity's Object.ToString also appends the type in
		/// parentheses.
		/// </summary>
		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			Host.Refresh(this);
		}

		public T GetComponent<T>()
		{
			foreach (var c in components)
				if (c is T t)
					return t;
			return default;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			if (c is MonoBehaviour b)
				Host.Refresh(b);
			return c;
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				if (b.live)
					Host.Send(b, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public override string ToString() => gameObject.name;
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				on = value;
				if (this is MonoBehaviour b)
					Host.Refresh(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, live, started;

		public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Send(this, methodName));

		public void StopCoroutine(IEnumerator routine) => Host.StopCoroutines(c => c.routine == routine);

		public void StopAllCoroutines() => Host.StopCoroutines(c => c.owner == this);

		/// <summary>
		/// Runs as a coroutine, so StopAllCoroutines cancels a pending Invoke here, unlike Unity,
		/// where only CancelInvoke stops one.
		/// </summary>
		public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Host.Send(this, methodName);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		// A child's position is its parent's plus its localPosition; rotations do not carry over.
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			Host.Refresh(gameObject);
		}

		public void LookAt(Vector3 worldPosition)
		{
			var d = (worldPosition - position).normalized;
			float yaw = MathF.Atan2(d.x, d.z) / 2, pitch = -MathF.Asin(d.y) / 2;
			rotation = new Quaternion(0, MathF.Sin(yaw), 0, MathF.Cos(yaw)) * new Quaternion(MathF.Sin(pitch), 0, 0, MathF.Cos(pitch));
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

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
	}

	public struct Vector4
	{
		public static Vector4 zero => default;
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}

		public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2}, {w:F2})");
	}

	public enum ForceMode { VelocityChange, Acceleration }

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// VelocityChange adds the vector at once; Acceleration adds it over one fixed step.
		public void AddForce(Vector3 force, ForceMode mode) => velocity += mode == ForceMode.VelocityChange ? force : force * Host.Step;

		public void AddRelativeForce(Vector3 force, ForceMode mode) => AddForce(transform.rotation * force, mode);
	}

	public class Collider : Component { }

	public class PhysicMaterial : Object { }

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only records whether a clip is set: nothing is heard and isPlaying stays true for good,
		/// whereas in Unity a clip that does not loop stops playing at its end.
		/// </summary>
		public void Play() => isPlaying = clip != null;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.objects
			.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
			.Select(o => o.GetComponent<Camera>())
			.FirstOrDefault(c => c != null && c.enabled);
	}

	public enum KeyCode { N, E }

	public static class Input
	{
		public static bool GetKey(KeyCode key) => Host.held.Contains(key);

		public static bool GetKeyDown(KeyCode key) => Host.pressed.Contains(key);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept in memory only, so values last until the process ends or DeleteAll runs, unlike
		/// Unity, which stores them on the device across runs.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Debug
	{
		public static void Log(object message) => Host.Out.WriteLine(message);
	}

	public static class Mathf
	{
		// Halves round to the even number, as Unity's do.
		public static float Round(float f) => MathF.Round(f);
		public static int RoundToInt(float f) => (int)MathF.Round(f);
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Application
	{
		/// <summary>
		/// Logs the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
		/// <summary>
		/// Sets a flag for tests to read instead of closing the application as Unity does.
		/// </summary>
		public static void Quit() => Host.Quit = true;
	}

	public class AsyncOperation
	{
		internal string scene;
		public float progress;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
