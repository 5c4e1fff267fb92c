// Stand-in for the Unity engine (the host, which no registry serves): maths, movement, sound,
// animation, particles and UI text, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}

		internal static Vector3 Rotate (Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (axis, v) * 2;
			return v + t * q.w + Cross (axis, t);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>As Unity: about z, then x, then y, in degrees.</summary>
		public static Quaternion Euler (float x, float y, float z)
		{
			return Turn (0, 1, 0, y) * Turn (1, 0, 0, x) * Turn (0, 0, 1, z);
		}

		public static Quaternion Euler (Vector3 euler)
		{
			return Euler (euler.x, euler.y, euler.z);
		}

		static Quaternion Turn (float x, float y, float z, float degrees)
		{
			float s = (float) Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (x * s, y * s, z * s, (float) Math.Cos (degrees * Math.PI / 360));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion rotation, Vector3 point) => Vector3.Rotate (rotation, point);
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color black => new Color { a = 1 };
	}

	public static class GUI
	{
		public static Color color;
	}

	/// <summary>A box of this size around its object's position; a trigger is passed through.</summary>
	public class Collider : Component
	{
		/// <summary>
		/// Unity's Collider is an abstract base with no size field; this stub lets any Collider be
		/// added and act as a box, as a BoxCollider would.
		/// </summary>
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;

		internal bool Holds (Vector3 point)
		{
			Vector3 d = point - transform.position;
			return Math.Abs (d.x) * 2 <= size.x && Math.Abs (d.y) * 2 <= size.y && Math.Abs (d.z) * 2 <= size.z;
		}
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	/// <summary>Moves its object over the ground, the plane y = 0, and tells its scripts of the colliders it meets.</summary>
	public class CharacterController : Component
	{
		public bool isGrounded;
		List<Collider> inside = new List<Collider> ();

		public void Move (Vector3 motion)
		{
			Vector3 from = transform.position;
			Vector3 to = from + motion;
			isGrounded = to.y <= 0;
			if (isGrounded) {
				to.y = 0;
			}
			transform.position = to;
			foreach (GameObject other in Engine.objects.ToArray ()) {
				Collider box = other.GetComponent<Collider> ();
				if (box == null || !other.activeInHierarchy) {
					continue;
				}
				if (!box.Holds (to)) {
					inside.Remove (box);
				} else if (!box.isTrigger) {
					transform.position = from;
					gameObject.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { gameObject = other });
				} else if (!inside.Contains (box)) {
					inside.Add (box);
					gameObject.SendMessage ("OnTriggerEnter", box);
				}
			}
		}
	}

	public class Animator : Component
	{
		/// <summary>
		/// Values are only stored and no animation plays; a trigger also stays true, where Unity
		/// resets it once a transition uses it.
		/// </summary>
		Dictionary<string, bool> values = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			values[name] = value;
		}

		public void SetTrigger (string name)
		{
			values[name] = true;
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// A plain field set only by Play and Stop, so it never turns false when a clip ends; in
		/// Unity isPlaying is read-only.
		/// </summary>
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}

	/// <summary>Plays for its duration from when its object enters the scene.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 0.3f;

		public bool isPlaying => Time.time - gameObject.born < duration;
	}

	public class WWW
	{
		public static string EscapeURL (string s)
		{
			return WebUtility.UrlEncode (s);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
