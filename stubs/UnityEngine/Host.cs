// Stand-in for the Unity player's loop: the host side that the example drives. It keeps the scene's
// objects, builds a scene from the builder registered for its name, runs frames, coroutines and
// invokes on scaled time, and holds the keys that are pressed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double at;
		internal int frame;
		internal bool done;

		internal void Step()
		{
			if (!routine.MoveNext())
				done = true;
			else
			{
				at = Host.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
				frame = Host.frame;
			}
		}
	}

	public static class Host
	{
		public const float Step = 0.02f;
		public static TextWriter Out = Console.Out;
		public static string Scene;
		public static bool Quit;
		internal static double time;
		internal static int frame;
		internal static string next;
		internal static AsyncOperation loading;
		static bool building;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Register(string scene, Action build) => builders[scene] = build;

		public static void Press(KeyCode key)
		{
			held.Add(key);
			pressed.Add(key);
		}

		public static void Release(KeyCode key) => held.Remove(key);

		/// <summary>A fresh engine: no scene, empty PlayerPrefs, timeScale 1.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			held.Clear();
			pressed.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			time = 0;
			Scene = next = null;
			loading = null;
			Quit = false;
		}

		/// <summary>
		/// Replaces the scene: the old behaviours get OnDisable, then the builder makes the new objects and
		/// only then do the active ones get Awake and OnEnable, in creation order.
		/// </summary>
		public static void Load(string scene)
		{
			foreach (var b in Behaviours().Where(b => b.live))
			{
				b.live = false;
				Send(b, "OnDisable");
			}
			objects.Clear();
			coroutines.Clear();
			next = null;
			loading = null;
			Scene = scene;
			building = true;
			builders[scene]();
			building = false;
			foreach (var b in Behaviours())
				Refresh(b);
		}

		public static void Frame()
		{
			time += Step * Time.timeScale;
			List<MonoBehaviour> due;
			while ((due = Behaviours().Where(b => b.live && !b.started).ToList()).Count > 0)
				foreach (var b in due.Where(b => b.live && !b.started))
				{
					b.started = true;
					Send(b, "Start");
				}
			if (Time.timeScale > 0)
				Call("FixedUpdate");
			Call("Update");
			foreach (var c in coroutines.ToList())
				if (!c.done && c.frame < frame && c.at <= time + 1e-6)
					c.Step();
			coroutines.RemoveAll(c => c.done);
			pressed.Clear();
			frame++;
			// An async load is counted in frames, not scaled time: it takes a second of frames.
			if (loading != null && (loading.progress = Math.Min(1, loading.progress + Step)) >= 1)
				next = loading.scene;
			if (next != null)
				Load(next);
		}

		static void Call(string message)
		{
			foreach (var b in Behaviours())
				if (b.live && b.started)
					Send(b, message);
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		/// <summary>Calls a message by name, private ones included; returns what it returns.</summary>
		internal static object Send(MonoBehaviour b, string message, params object[] args)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}

		internal static void Refresh(GameObject o)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				Refresh(b);
			foreach (var t in o.transform.children.ToList())
				Refresh(t.gameObject);
		}

		/// <summary>
		/// Brings a behaviour in line with its object's activity and its enabled flag: Awake once, then
		/// OnEnable or OnDisable; an inactive object's coroutines stop.
		/// </summary>
		internal static void Refresh(MonoBehaviour b)
		{
			if (building)
				return;
			bool active = b.gameObject.activeInHierarchy;
			if (active && !b.awake)
			{
				b.awake = true;
				Send(b, "Awake");
			}
			if (active && b.enabled && !b.live)
			{
				b.live = true;
				Send(b, "OnEnable");
			}
			else if (!(active && b.enabled) && b.live)
			{
				b.live = false;
				Send(b, "OnDisable");
			}
			if (!active)
				StopCoroutines(c => c.owner == b);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			c.Step();
		}

		internal static void StopCoroutines(Predicate<Coroutine> which)
		{
			foreach (var c in coroutines.Where(c => which(c)))
				c.done = true;
		}
	}
}
