// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Behaviour): names,
// tags, activation with Awake/OnEnable/OnDisable as Unity calls them, components, Instantiate of a whole tree,
// Destroy at the end of the frame, Find. Only the members that the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool Alive (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		public static implicit operator bool (Object o) { return Alive (o); }

		public static bool operator == (Object a, Object b)
		{
			if (!Alive (a) || !Alive (b))
				return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && !Alive (this); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		/// <summary>
		/// Instantiate of anything but a GameObject or Component ends here and throws
		/// NotSupportedException in this stub, while Unity also copies other objects such as
		/// materials or ScriptableObjects.
		/// </summary>
		internal virtual Object Clone (Dictionary<Object, Object> copies)
		{
			throw new NotSupportedException ("Instantiate of " + GetType ().Name);
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			if (!original)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			if (original is Component component)
				return (T)(Object)((GameObject)Instantiate (component.gameObject)).GetComponent (component.GetType ());
			if (!(original is GameObject gameObject))
				return (T)original.Clone (null);
			var copies = new Dictionary<Object, Object> ();
			GameObject copy;
			using (Engine.Loading ()) {
				copy = gameObject.CloneTree (copies);
				copy.name = original.name + "(Clone)";
				foreach (var pair in copies)
					if (pair.Value is Component c && !(c is Transform))
						Engine.CopyFields ((Component)pair.Key, c, copies);
			}
			Engine.Wake (copy);
			return (T)(Object)copy;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			if (!(original is GameObject gameObject))
				return Instantiate (original);
			bool wasActive = gameObject.activeSelf;
			gameObject.activeSelfState = false;
			GameObject copy = Instantiate ((GameObject)(Object)original);
			gameObject.activeSelfState = wasActive;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive (wasActive);
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (Alive (obj))
				Engine.ScheduleDestroy (obj, t);
		}

		/// <summary>
		/// Only components of active objects are gathered, so FindObjectsOfType&lt;GameObject&gt;
		/// returns an empty array in this stub, whereas Unity returns the active GameObjects.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Object
		{
			var found = new List<T> ();
			foreach (GameObject go in Engine.Objects ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T t && !c.destroyed)
							found.Add (t);
			return found.ToArray ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool activeSelfState = true;
		Transform transformComponent;

		public string tag = "Untagged";
		public int layer;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, new Type[0]) { }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			transformComponent = Array.IndexOf (components, typeof (RectTransform)) >= 0 ? new RectTransform () : new Transform ();
			Attach (transformComponent);
			Engine.Register (this);
			foreach (Type t in components)
				if (t != typeof (RectTransform) && t != typeof (Transform))
					AddComponent (t);
		}

		public Transform transform { get { return transformComponent; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfState; } }
		public bool activeInHierarchy {
			get {
				return activeSelfState && !destroyed && (transformComponent.parent == null || transformComponent.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive (bool value)
		{
			if (value == activeSelfState)
				return;
			bool wasActive = activeInHierarchy;
			activeSelfState = value;
			if (!wasActive && activeInHierarchy)
				Engine.Wake (this);
			else if (wasActive && !activeInHierarchy)
				Engine.Sleep (this);
		}

		void Attach (Component c)
		{
			c.owner = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			Attach (c);
			if (c is MonoBehaviour mb) {
				Engine.Register (mb);
				if (activeInHierarchy && !Engine.IsLoading)
					Engine.Wake (mb);
			}
			return c;
		}

		public T GetComponent<T> () { return (T)(object)GetComponent (typeof (T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		/// <summary>
		/// Matches the whole name only; Unity also accepts a path such as parent/child and walks
		/// the hierarchy.
		/// </summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.Objects ())
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws a
		/// UnityException.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject go in Engine.Objects ())
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}

		internal GameObject CloneTree (Dictionary<Object, Object> copies)
		{
			var copy = new GameObject (name);
			copies [this] = copy;
			copy.tag = tag;
			copy.layer = layer;
			copy.activeSelfState = activeSelfState;
			if (transform is RectTransform rect) {
				var copyRect = new RectTransform { sizeDelta = rect.sizeDelta };
				copy.components [0] = copy.transformComponent = copyRect;
				copyRect.owner = copy;
			}
			copies [transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components) {
				if (c is Transform || c.destroyed)
					continue;
				Component cc = copy.AddComponent (c.GetType ());
				copies [c] = cc;
			}
			foreach (Transform child in transform.ChildList ()) {
				GameObject childCopy = child.gameObject.CloneTree (copies);
				childCopy.transform.AttachTo (copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T> () { return owner.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		bool enabledState = true;

		public bool enabled {
			get { return enabledState; }
			set {
				if (value == enabledState)
					return;
				enabledState = value;
				if (this is MonoBehaviour mb && owner != null && owner.activeInHierarchy && mb.awoken)
					Engine.Call (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine (string methodName)
		{
			MethodInfo m = Engine.FindMethod (GetType (), methodName, 0);
			return StartCoroutine ((IEnumerator)m.Invoke (this, null));
		}

		public void StopCoroutine (IEnumerator routine) { Engine.StopCoroutines (this, routine); }
		public void StopAllCoroutines () { Engine.StopCoroutines (this, null); }
		public void Invoke (string methodName, float time) { Engine.ScheduleInvoke (this, methodName, time); }
		public static void print (object message) { Debug.Log (message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}
}
