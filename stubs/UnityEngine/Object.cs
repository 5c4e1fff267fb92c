// Stand-in for the Unity engine (the host, which no registry serves): objects, components and the
// frame loop, with only the members that the game's scripts and the host example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Components get their own unset name here, unlike Unity, where a component's name is its
		/// GameObject's name.
		/// </summary>
		public string name;

		public static GameObject Instantiate (GameObject original)
		{
			return Instantiate (original, original.transform.position, original.transform.rotation);
		}

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only this object's own components are cloned, each by a shallow field copy; unlike
			// Unity, which copies the whole hierarchy, children are left behind.
			foreach (Component component in original.components.Skip (1)) {
				copy.Add (component.Copy ());
			}
			return copy;
		}

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy (Object target)
		{
			((GameObject) target).destroyed = true;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject) target).kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		internal bool destroyed;
		internal float born = Time.time;

		/// <summary>A new object is in the scene; the host takes a prefab out of Engine.objects.</summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			Add (component);
			return component;
		}

		internal void Add (Component component)
		{
			component.gameObject = this;
			components.Add (component);
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour> ()) {
				script.Call (methodName, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponents<T> ()
		{
			return gameObject.GetComponents<T> ();
		}

		internal virtual Component Copy ()
		{
			return (Component) MemberwiseClone ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		List<(string method, float time)> invokes = new List<(string method, float time)> ();

		public void Invoke (string methodName, float time)
		{
			invokes.Add ((methodName, Time.time + time));
		}

		internal void RunDueInvokes ()
		{
			foreach (var due in invokes.Where (i => i.time <= Time.time + 0.0001f).ToList ()) {
				invokes.Remove (due);
				Call (due.method);
			}
		}

		internal void Call (string methodName, object value = null)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A missing method is skipped without a word in this stub, unlike Unity's SendMessage,
			// which logs an error when no script has a receiver.
			if (method != null) {
				method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			}
		}

		internal override Component Copy ()
		{
			MonoBehaviour copy = (MonoBehaviour) base.Copy ();
			copy.started = false;
			copy.invokes = new List<(string method, float time)> ();
			return copy;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A world position only: unlike Unity, a child here does not move with its parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.Euler (0, 0, 0);
		/// <summary>A child shows only while its parent does.</summary>
		public Transform parent;

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public Vector3 TransformDirection (Vector3 direction)
		{
			return rotation * direction;
		}
	}

	/// <summary>The host's side: the scene builders, the scene's objects and one frame in Unity's order.</summary>
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		internal static string next;

		/// <summary>
		/// One frame with these keys and buttons held. A scene load asked for in the frame before comes
		/// first: nothing runs between the two, and the host shows the old scene until then.
		/// </summary>
		public static void Frame (params string[] held)
		{
			if (next != null) {
				Load ();
			}
			Input.Hold (held);
			Time.frameCount++;
			Time.time = Time.frameCount * Time.deltaTime;
			// No Awake or OnEnable is sent in this stub, unlike Unity, which calls them before
			// Start.
			Send ("Start");
			Send ("Update");
			foreach (MonoBehaviour script in Scripts ()) {
				script.RunDueInvokes ();
			}
			Send ("LateUpdate");
			Send ("OnGUI");
			objects.RemoveAll (o => o.destroyed);
		}

		static MonoBehaviour[] Scripts ()
		{
			return objects.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		static void Send (string message)
		{
			foreach (MonoBehaviour script in Scripts ()) {
				if (!script.enabled || !script.gameObject.activeInHierarchy) {
					continue;
				}
				if (message == "Start" && !script.started) {
					script.started = true;
					script.Call (message);
				} else if (message != "Start" && script.started) {
					script.Call (message);
				}
			}
		}

		static void Load ()
		{
			string name = next;
			next = null;
			if (!scenes.ContainsKey (name)) {
				Console.WriteLine ("Scene '" + name + "' couldn't be loaded: no such scene");
				return;
			}
			objects.RemoveAll (o => !o.kept);
			Application.loadedLevelName = name;
			scenes[name] ();
		}
	}
}
