// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour. Only what the game's scripts and the example call.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object equals null and tests false.
		static bool Alive (Object o) => !ReferenceEquals (o, null) && !o.destroyed;
		public static implicit operator bool (Object o) => Alive (o);
		public static bool operator == (Object a, Object b) => Alive (a) || Alive (b) ? ReferenceEquals (a, b) : true;
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object o) => base.Equals (o);
		public override int GetHashCode () => base.GetHashCode ();

		// Clones a GameObject with its components, fields copied; the clone is active.
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be the original, since a component fails this cast, and its
			// children are not cloned; Unity also takes a component and clones the whole
			// hierarchy.
			var source = (GameObject)(Object)original;
			var clone = new GameObject (source.name + "(Clone)") { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where (c => !(c is Transform))) {
				var copy = (Component)c.MemberwiseClone ();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b)
					b.awoken = b.started = false;
				clone.components.Add (copy);
			}
			return (T)(Object)clone;
		}

		public static void Destroy (GameObject obj) => Engine.Destroy (obj);

		public static void DontDestroyOnLoad (Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool kept, active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag, with no OnEnable or OnDisable call, unlike Unity.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Inactive objects are searched too, unlike Unity's default, which skips them.
		/// </summary>
		public T GetComponentInChildren<T> ()
		{
			T found = GetComponent<T> ();
			foreach (var child in transform.children)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T GetComponentInParent<T> ()
		{
			T found = GetComponent<T> ();
			return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T> ();
		}

		// Calls the named method, private ones too, on every component of this object.
		public void SendMessage (string methodName)
		{
			foreach (var c in components.ToList ())
				Engine.Call (c, methodName);
		}

		/// <summary>
		/// Matches a whole name only; Unity also takes a path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }

		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public T GetComponentInChildren<T> () => gameObject.GetComponentInChildren<T> ();
		public T GetComponentInParent<T> () => gameObject.GetComponentInParent<T> ();
		public void SendMessage (string methodName) => gameObject.SendMessage (methodName);
	}

	// Positions are world positions; the parent only links the hierarchy.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform> ();
		Transform _parent;

		public Transform parent {
			get => _parent;
			set {
				_parent?.children.Remove (this);
				_parent = value;
				value?.children.Add (this);
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) => Engine.StartCoroutine (this, routine);
		public void Invoke (string methodName, float time) => Engine.Invoke (this, methodName, time);
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
