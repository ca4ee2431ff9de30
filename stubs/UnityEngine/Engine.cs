// Stand-in for the Unity engine's player loop, for the host (the example and the tests) that does Unity's part:
// it keeps every object, wakes a built scene, and runs frames of 1/60 s: Starts, Updates, 2D physics messages,
// due coroutines and Invokes, then the destroys. An exception in a script is printed, as Unity's console would,
// and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		static List<GameObject> objects = new List<GameObject> ();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static List<Coroutine> coroutines = new List<Coroutine> ();
		static List<(MonoBehaviour owner, string method, double time)> invokes = new List<(MonoBehaviour, string, double)> ();
		static List<(Object target, double time)> destroys = new List<(Object, double)> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		static int loading;

		public static Action<string> Output = Console.WriteLine;
		public static bool QuitRequested;
		public static readonly List<string> Errors = new List<string> ();
		public static string PrefsFile = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");

		public static void Print (string line) { Output (line); }

		// Destroys every object and forgets all engine state, for a fresh scene, as loading a scene does.
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				MarkDestroyed (go);
			objects = new List<GameObject> ();
			behaviours = new List<MonoBehaviour> ();
			coroutines = new List<Coroutine> ();
			invokes.Clear ();
			destroys.Clear ();
			contacts.Clear ();
			Errors.Clear ();
			QuitRequested = false;
			loading = 0;
			Time.Reset ();
			Input.Reset ();
			PlayerPrefs.Reset ();
			Resources.Reset ();
			Random.InitState (1);
		}

		sealed class LoadingScope : IDisposable
		{
			public void Dispose () { loading--; }
		}

		// While loading, objects are built without waking, as a scene's objects are before it is loaded.
		public static IDisposable Loading ()
		{
			loading++;
			return new LoadingScope ();
		}

		internal static bool IsLoading { get { return loading > 0; } }

		// Wakes the built scene: every root object, in the order that they were made.
		public static void WakeScene ()
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					Wake (go);
		}

		internal static void Register (GameObject go) { objects.Add (go); }
		internal static void Register (MonoBehaviour mb) { behaviours.Add (mb); }
		// The live list: its readers only look, so no copy is made on this hot path (Camera.main reads it often).
		internal static List<GameObject> Objects () { return objects; }

		internal static void Wake (GameObject go)
		{
			if (IsLoading || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour mb && go.activeInHierarchy)
					Wake (mb);
			foreach (Transform child in go.transform.ChildList ())
				if (go.activeInHierarchy)
					Wake (child.gameObject);
		}

		internal static void Wake (MonoBehaviour mb)
		{
			if (mb.destroyed)
				return;
			if (!mb.awoken) {
				mb.awoken = true;
				Call (mb, "Awake");
			}
			if (mb.enabled && mb.gameObject.activeInHierarchy)
				Call (mb, "OnEnable");
		}

		internal static void Sleep (GameObject go)
		{
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour mb) {
					StopCoroutines (mb, null);
					if (mb.awoken && mb.enabled)
						Call (mb, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.ChildList ())
				if (child.gameObject.activeSelf)
					Sleep (child.gameObject);
		}

		internal static MethodInfo FindMethod (Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			if (methods.TryGetValue (key, out MethodInfo found))
				return found;
			for (Type t = type; t != null && t != typeof (MonoBehaviour) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters ().Length == parameters) {
						found = m;
						break;
					}
			methods [key] = found;
			return found;
		}

		// Calls a script's message by name if the script has it; an exception is printed and the frame goes on.
		internal static void Call (MonoBehaviour mb, string message, object argument = null)
		{
			MethodInfo m = FindMethod (mb.GetType (), message, argument == null ? 0 : 1);
			if (m == null)
				return;
			try {
				m.Invoke (mb, argument == null ? null : new [] { argument });
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e)
		{
			string line = e.GetType ().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split ('\n') [0].Trim ();
			Errors.Add (line);
			Print ("[Exception] " + line);
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Print ("[Debug.LogError] Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add (co);
			Step (co);
			return co;
		}

		static void Step (Coroutine co)
		{
			bool more;
			try {
				more = co.routine.MoveNext ();
			} catch (Exception e) {
				Report (e);
				more = false;
			}
			if (!more) {
				co.done = true;
				return;
			}
			co.resumeFrame = Time.frameCount + 1;
			co.resumeTime = co.routine.Current is WaitForSeconds wait ? Time.timeExact + wait.seconds : 0;
		}

		internal static void StopCoroutines (MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines)
				if (co.owner == (object)owner && (routine == null || co.routine == routine))
					co.done = true;
		}

		internal static void ScheduleInvoke (MonoBehaviour owner, string method, float time)
		{
			invokes.Add ((owner, method, Time.timeExact + time));
		}

		internal static void ScheduleDestroy (Object target, float time)
		{
			destroys.Add ((target, Time.timeExact + time));
		}

		// Runs one frame of 1/60 s; the host's UI events (a button's onClick, the joystick's pointer events)
		// are handed on after the scripts' Updates, as the EventSystem's own Update would.
		public static void Frame (Action events = null)
		{
			Time.Advance ();
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (!mb.started && Runs (mb)) {
					mb.started = true;
					Call (mb, "Start");
				}
			foreach (MonoBehaviour mb in behaviours.ToArray ())
				if (mb.started && Runs (mb))
					Call (mb, "Update");
			if (events != null)
				Run (events);
			Physics2D.Simulate (contacts);
			foreach (Coroutine co in coroutines.ToArray ())
				if (!co.done && co.owner && Time.frameCount >= co.resumeFrame && Time.timeExact >= co.resumeTime)
					Step (co);
			coroutines.RemoveAll (co => co.done || !co.owner);
			foreach (var invoke in invokes.ToArray ())
				if (Time.timeExact >= invoke.time) {
					invokes.Remove (invoke);
					if (invoke.owner)
						Call (invoke.owner, invoke.method);
				}
			foreach (var d in destroys.ToArray ())
				if (Time.timeExact >= d.time) {
					destroys.Remove (d);
					Destroy (d.target);
				}
			Input.EndFrame ();
		}

		static void Run (Action events)
		{
			try {
				events ();
			} catch (Exception e) {
				Report (e is TargetInvocationException ? e.InnerException : e);
			}
		}

		static bool Runs (MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
		}

		static void Destroy (Object target)
		{
			if (!target)
				return;
			if (target is GameObject go) {
				if (go.activeInHierarchy)
					Sleep (go);
				go.transform.Detach ();
				MarkDestroyed (go);
			} else if (target is Component c) {
				if (c is MonoBehaviour mb) {
					StopCoroutines (mb, null);
					if (mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy)
						Call (mb, "OnDisable");
					behaviours.Remove (mb);
				}
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				target.destroyed = true;
			}
		}

		static void MarkDestroyed (GameObject go)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (Component c in go.components) {
				c.destroyed = true;
				if (c is MonoBehaviour mb)
					behaviours.Remove (mb);
			}
			foreach (Transform child in go.transform.ChildList ())
				MarkDestroyed (child.gameObject);
		}

		// Copies what Instantiate copies: a script's serialized fields, a built-in component's whole state;
		// references to objects inside the copied tree point at their copies.
		internal static void CopyFields (Component original, Component copy, Dictionary<Object, Object> copies)
		{
			bool script = copy is MonoBehaviour;
			for (Type t = copy.GetType (); t != typeof (Component); t = t.BaseType) {
				if (t == typeof (MonoBehaviour))
					continue;
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					bool serialized = f.IsPublic && !f.IsDefined (typeof (NonSerializedAttribute))
						&& (!f.FieldType.IsGenericType || f.FieldType.GetGenericTypeDefinition () == typeof (List<>));
					if (!script || t == typeof (Behaviour) || serialized)
						f.SetValue (copy, Remap (f.GetValue (original), copies));
				}
			}
		}

		static object Remap (object value, Dictionary<Object, Object> copies)
		{
			if (value is Object o)
				return copies.TryGetValue (o, out Object c) ? c : o;
			if (value is Array array) {
				var result = Array.CreateInstance (array.GetType ().GetElementType (), array.Length);
				for (int i = 0; i < array.Length; i++)
					result.SetValue (Remap (array.GetValue (i), copies), i);
				return result;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				var result = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list)
					result.Add (Remap (item, copies));
				return result;
			}
			return value;
		}

		// Input from the host, between frames.
		public static void PointerDown (Vector3 screenPosition) { Input.Press (screenPosition); }
		public static void PointerMove (Vector3 screenPosition) { Input.mousePosition = screenPosition; }
		public static void PointerUp () { Input.Release (); }
		public static void KeyDown (KeyCode key) { Input.PressKey (key); }
	}
}
