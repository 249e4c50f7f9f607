// Stand-in for the Unity engine, which can't be had here: not Unity, only the objects, components
// and transforms that the game's scripts use. An object's activity is its own; a parent's state is
// not inherited, and a transform's rotation is not composed with its parent's.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>
		/// The object ends at the end of the frame in which its time is up.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj != null) {
				Engine.pending.Add ((obj, Time.time + t));
			}
		}

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";

		public Transform transform;

		internal readonly List<Component> components = new List<Component> ();

		private bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value)
		{
			if (active != value) {
				active = value;
				foreach (var c in components.ToArray ()) {
					Engine.Enable (c, value);
				}
			}
		}

		/// <summary>
		/// On an inactive object, Awake and OnEnable wait until it is activated, as in a scene file.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			if (active) {
				Engine.Enable (c, true);
			}
			return c;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Calls the named method, private ones too, on each component of this object.
		/// </summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var c in components.ToArray ()) {
				received |= Engine.Call (c, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal bool awoken;

		internal bool started;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		private class Timer
		{
			public string method;
			public float due;
			public float repeat;
		}

		private readonly List<Timer> timers = new List<Timer> ();

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0f);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			timers.Add (new Timer { method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public bool IsInvoking (string methodName)
		{
			return timers.Any (t => t.method == methodName);
		}

		public void CancelInvoke (string methodName)
		{
			timers.RemoveAll (t => t.method == methodName);
		}

		/// <summary>
		/// Runs the timers that are due on the scaled clock.
		/// </summary>
		internal void RunTimers ()
		{
			foreach (var t in timers.ToArray ()) {
				if (t.due > Time.time || !timers.Contains (t)) {
					continue;
				}
				if (t.repeat > 0f) {
					t.due += t.repeat;
				} else {
					timers.Remove (t);
				}
				Engine.Call (this, t.method);
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;

		public Vector3 localScale = new Vector3 (1f, 1f, 1f);

		private Vector3 euler;

		private Transform parentTransform;

		private readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Plain Euler angles in degrees, each kept within 0 to 360.
		/// </summary>
		public Vector3 localEulerAngles {
			get { return euler; }
			set { euler = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		public Vector3 eulerAngles {
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (euler); }
			set { localEulerAngles = value.eulerAngles; }
		}

		/// <summary>
		/// The local X axis, turned by Z, then X, then Y, as the engine orders Euler angles.
		/// </summary>
		public Vector3 right {
			get {
				const float rad = (float)System.Math.PI / 180f;
				var q = System.Numerics.Quaternion.CreateFromYawPitchRoll (euler.y * rad, euler.x * rad, euler.z * rad);
				var r = System.Numerics.Vector3.Transform (System.Numerics.Vector3.UnitX, q);
				return new Vector3 (r.X, r.Y, r.Z);
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (Vector3 eulers)
		{
			localEulerAngles = euler + eulers;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate (new Vector3 (xAngle, yAngle, zAngle));
		}

		private static float Wrap (float angle)
		{
			angle %= 360f;
			return angle < 0f ? angle + 360f : angle;
		}
	}
}
