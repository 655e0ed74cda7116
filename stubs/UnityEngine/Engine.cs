// Stand-in for Unity's player loop (UnityEngine): the live objects, and one frame at a time as the
// host asks for it: Awake, Start, FixedUpdate, Update, Invoke timers, coroutines, OnGUI, then a
// pending scene load. Script methods are found by name, private ones too, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static int frame;
		static double fixedTime;

		// Every live object, for the host.
		public static IEnumerable<GameObject> Objects => objects.ToList ();

		// A fresh world: no objects, timers or coroutines, time at 0, PlayerPrefs read again.
		public static void Reset ()
		{
			foreach (var o in objects.ToList ())
				Destroy (o);
			routines.Clear ();
			timers.Clear ();
			frame = 0;
			fixedTime = Time.clock = 0;
			Time.timeScale = 1f;
			Input.Clear ();
			GUI.drawn.Clear ();
			GUI.pressed = null;
			PlayerPrefs.Reload ();
			SceneManager.Clear ();
		}

		public static void Frame (float dt)
		{
			frame++;
			Time.deltaTime = dt * Time.timeScale;
			Time.clock += Time.deltaTime;
			foreach (var b in Behaviours ().Where (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			foreach (var b in Behaviours ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			float delta = Time.deltaTime;
			Time.deltaTime = Time.fixedDeltaTime;
			for (; fixedTime + Time.fixedDeltaTime <= Time.clock + 1e-6; fixedTime += Time.fixedDeltaTime)
				foreach (var b in Behaviours ())
					Call (b, "FixedUpdate");
			Time.deltaTime = delta;
			foreach (var b in Behaviours ())
				Call (b, "Update");
			foreach (var t in timers.ToList ().Where (t => t.due <= Time.clock + 1e-6)) {
				timers.Remove (t);
				Call (t.owner, t.method);
			}
			foreach (var r in routines.ToList ().Where (r => r.frame < frame && r.wake <= Time.clock + 1e-6))
				Step (r);
			GUI.drawn.Clear ();
			foreach (var b in Behaviours ())
				Call (b, "OnGUI");
			GUI.pressed = null;
			Input.Clear ();
			SceneManager.LoadPending ();
		}

		static List<MonoBehaviour> Behaviours () =>
			objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();

		internal static void Destroy (GameObject o)
		{
			foreach (var child in o.transform.children.ToList ())
				Destroy (child.gameObject);
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
			objects.Remove (o);
		}

		// Runs the method if the component has it; an exception is printed and the frame goes on.
		internal static void Call (Component c, string name)
		{
			if (!c)
				return;
			var key = (c.GetType (), name);
			if (!methods.TryGetValue (key, out var m))
				methods [key] = m = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try {
				m?.Invoke (c, null);
			} catch (TargetInvocationException e) {
				Debug.Log ("Exception in " + c.GetType ().Name + "." + name + ": " + e.InnerException);
			}
		}

		internal static void Invoke (MonoBehaviour owner, string method, float time) =>
			timers.Add (new Timer { owner = owner, method = method, due = Time.clock + time });

		// Runs the coroutine up to its first yield at once, as Unity does.
		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add (r);
			Step (r);
			return new Coroutine ();
		}

		// null waits for the next frame, WaitForSeconds for that much scaled time; a coroutine ends with its object.
		static void Step (Routine r)
		{
			r.frame = frame;
			bool more;
			try {
				more = r.owner && r.body.MoveNext ();
			} catch (Exception e) {
				Debug.Log ("Exception in " + r.owner.GetType ().Name + " coroutine: " + e);
				more = false;
			}
			if (!more)
				routines.Remove (r);
			else
				r.wake = r.body.Current is WaitForSeconds w ? Time.clock + w.seconds : 0;
		}
	}
}
