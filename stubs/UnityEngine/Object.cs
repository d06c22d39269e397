// Stand-in for the Unity engine (UnityEngine): objects, components and the scene graph, with
// only the members that the game's scripts call. PlayerLoop.cs runs them as the engine would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>Destroys at the end of the frame in which the delay has passed.</summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj != null)
				PlayerLoop.destroys.Add(new KeyValuePair<Object, double>(obj, PlayerLoop.now + t));
		}

		/// <summary>
		/// Clones a GameObject with its children and components. Public fields are copied, and those
		/// that point into the original point at the clone's own parts. The clone is active.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(source, null, map);
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (!(pair.Key is Component))
					continue;
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(pair.Key);
						Object part;
						if (value is Object && map.TryGetValue((Object)value, out part))
							value = part;
						f.SetValue(pair.Value, value);
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.SetActive(true);
			return map[original];
		}

		private static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			// The root stays inactive until its fields are copied, so that Awake sees them.
			copy.activeSelf = parent != null && source.activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
				map[c] = copy.Attach((Component)System.Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform)
				Clone(child.gameObject, copy.transform, map);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			PlayerLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get; internal set; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			PlayerLoop.Wake(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = Attach((Component)System.Activator.CreateInstance(type));
			PlayerLoop.Wake(this);
			return c;
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>Calls the method on every script of an active object, or says it has no receiver.</summary>
		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			if (activeInHierarchy) {
				foreach (Component c in components.ToArray()) {
					MethodInfo m = value == null ? null : PlayerLoop.Method(c.GetType(), methodName, 1);
					if (m != null) {
						PlayerLoop.Run(m, c, value);
					} else if ((m = PlayerLoop.Method(c.GetType(), methodName, 0)) != null) {
						PlayerLoop.Run(m, c);
					}
					received |= m != null;
				}
			}
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}

		public static GameObject Find(string name)
		{
			return PlayerLoop.objects.Find(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName)
		{
			gameObject.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.calls.Add(new PlayerLoop.Call { owner = this, method = methodName, due = PlayerLoop.now + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			PlayerLoop.calls.RemoveAll(c => c.owner == this && c.method == methodName);
		}

		public void StartCoroutine(string methodName)
		{
			StartCoroutine((IEnumerator)PlayerLoop.Run(PlayerLoop.Method(GetType(), methodName, 0), this));
		}

		/// <summary>Runs the routine to its first yield at once, as the engine does.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			PlayerLoop.Advance(new PlayerLoop.Routine { owner = this, body = routine });
		}
	}

	/// <summary>Position, rotation and scale; a child's position is its parent's plus its own.</summary>
	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 eulerAngles { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
		}

		/// <summary>Setting the parent keeps the world position, as in the engine.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				localPosition = value == null ? world : world - value.position;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
