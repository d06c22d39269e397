// Stand-in for the Unity engine: the player loop that the engine runs over a scene. Not a Unity
// member: the host (example/) registers its scene builders here and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		/// <summary>The host's scene builders, by scene name; Application.LoadLevel runs them.</summary>
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Every live GameObject, in the order of creation.</summary>
		public static List<GameObject> objects = new List<GameObject>();
		/// <summary>True once the game has quit.</summary>
		public static bool quit;
		/// <summary>How many exceptions the scripts have thrown.</summary>
		public static int errors;

		internal static double now;
		internal static string pendingLevel;
		internal static bool pendingQuit;
		internal static List<Call> calls = new List<Call>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		private static int frame;
		private static bool loading;
		private const double EPSILON = 1e-6;

		/// <summary>Destroys the scene and builds the named one; Awake runs once it is built.</summary>
		public static void Load(string scene)
		{
			DestroyAll();
			Application.loadedLevelName = scene;
			Action build;
			if (scenes.TryGetValue(scene, out build)) {
				loading = true;
				try {
					build();
				} finally {
					loading = false;
				}
				foreach (GameObject go in objects.ToArray())
					Wake(go);
			}
		}

		/// <summary>One frame: Start, Update, invokes, coroutines, OnGUI, then destroys and scene changes.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)now;
			foreach (MonoBehaviour b in Behaviours()) {
				if (!b.started && Live(b)) {
					b.started = true;
					IEnumerator routine = Run(Method(b.GetType(), "Start", 0), b) as IEnumerator;
					if (routine != null)
						b.StartCoroutine(routine);
				}
			}
			Send(Behaviours(), "Update");
			foreach (Call c in calls.ToArray()) {
				if (c.owner.destroyed) {
					calls.Remove(c);
				} else if (now + EPSILON >= c.due && calls.Contains(c)) {
					if (c.repeat > 0)
						c.due += c.repeat;
					else
						calls.Remove(c);
					Run(Method(c.owner.GetType(), c.method, 0), c.owner);
				}
			}
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed)
					routines.Remove(r);
				else if (frame > r.frame && now + EPSILON >= r.wake)
					Advance(r);
			}
			GUILayout.Begin();
			Send(Behaviours(), "OnGUI");
			GUILayout.click = 0;
			foreach (KeyValuePair<Object, double> d in destroys.ToArray()) {
				if (now + EPSILON >= d.Value) {
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			Input.mouseDown = Input.mouseUp = false;
			Input.keyDown = KeyCode.None;
			if (pendingQuit) {
				Quit();
			} else if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>Quits as the engine does: OnDestroy on every object, and PlayerPrefs saved.</summary>
		public static void Quit()
		{
			pendingQuit = false;
			DestroyAll();
			PlayerPrefs.Save();
			quit = true;
		}

		/// <summary>For tests: an empty scene at time zero, with PlayerPrefs read again.</summary>
		public static void Reset()
		{
			DestroyAll();
			now = frame = errors = 0;
			quit = pendingQuit = false;
			pendingLevel = null;
			PlayerPrefs.Reload();
		}

		internal static void Wake(GameObject go)
		{
			if (loading || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken) {
					b.awoken = true;
					Run(Method(b.GetType(), "Awake", 0), b);
				}
			}
			foreach (Transform child in go.transform)
				Wake(child.gameObject);
		}

		internal static void Advance(Routine r)
		{
			bool more = false;
			try {
				more = r.body.MoveNext();
			} catch (Exception e) {
				Report(e);
			}
			routines.Remove(r);
			if (more) {
				WaitForSeconds wait = r.body.Current as WaitForSeconds;
				r.wake = now + (wait == null ? 0 : wait.seconds);
				r.frame = frame;
				routines.Add(r);
			}
		}

		/// <summary>The instance method of that name and parameter count, private ones of base classes too.</summary>
		internal static MethodInfo Method(Type type, string name, int parameters)
		{
			for (; type != null; type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters)
						return m;
			return null;
		}

		/// <summary>Calls a script; what it throws is printed and the frame goes on.</summary>
		internal static object Run(MethodInfo method, object target, params object[] args)
		{
			try {
				if (method != null)
					return method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			} catch (ArgumentException e) {
				Report(e);
			}
			return null;
		}

		private static void Report(Exception e)
		{
			errors++;
			Debug.Log(e);
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
						list.Add((MonoBehaviour)c);
			return list;
		}

		private static bool Live(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void Send(List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Live(b))
					Run(Method(b.GetType(), method, 0), b);
		}

		private static void DestroyAll()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			calls.Clear();
			routines.Clear();
			destroys.Clear();
		}

		private static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (obj.destroyed || (go == null && component == null))
				return;
			if (component != null) {
				component.gameObject.components.Remove(component);
				Gone(component);
				return;
			}
			foreach (Transform child in go.transform)
				DestroyNow(child.gameObject);
			go.destroyed = true;
			foreach (Component c in go.components)
				Gone(c);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		private static void Gone(Component c)
		{
			c.destroyed = true;
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken)
				Run(Method(b.GetType(), "OnDestroy", 0), b);
		}
	}
}
