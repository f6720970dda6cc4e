// Stand-in for the Unity engine (not Unity's code): its object model, Object, GameObject, Component,
// MonoBehaviour and Transform, with only the members that the game's scripts call. Behaviours get
// their messages (Awake, OnEnable, Start, Update...) by name, public or private, as in the engine.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object is false, and equal to null, as in the engine.
		public static implicit operator bool(Object o)
		{
			return (object)o != null && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) { return !a && !b; }
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Copies a GameObject with its children and components. Public fields are copied, and those
		/// that point into the original point at the copy's parts.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			// The argument is cast to GameObject and only public fields are carried over. Unity
			// also accepts a component and copies private fields marked for serialization.
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = ((GameObject)original).CloneTree(copies);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies) {
				if (!(pair.Key is Component)) { continue; }
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					if (field.DeclaringType == typeof(Object)) { continue; }
					object value = field.GetValue(pair.Key);
					Object part = value as Object;
					Object partCopy;
					if ((object)part != null && copies.TryGetValue(part, out partCopy)) { value = partCopy; }
					field.SetValue(pair.Value, value);
				}
			}
			if (copy.activeInHierarchy && !Host.loading) { copy.Propagate(true); }
			return copy;
		}

		public static void Destroy(GameObject obj)
		{
			// Destruction happens at once here, sending OnDisable (if active) and OnDestroy during
			// the call. Unity waits until the end of the current frame.
			if (!obj) { return; }
			if (obj.activeInHierarchy) { obj.Propagate(false); }
			obj.DestroyTree();
			if (obj.transform.parentTransform) { obj.transform.parentTransform.children.Remove(obj.transform); }
		}

		public static void DestroyImmediate(GameObject obj)
		{
			Destroy(obj);
		}

		public static Object FindObjectOfType(System.Type type)
		{
			foreach (GameObject go in Host.objects) {
				if (!go.activeInHierarchy) { continue; }
				foreach (Component c in go.components) {
					if (type.IsInstanceOfType(c)) { return c; }
				}
			}
			return null;
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in Host.objects) {
				if (go.activeInHierarchy) { go.Collect(found, false); }
			}
			return found.ToArray();
		}

		/// <summary>
		/// This does nothing here, unlike Unity, which keeps the object through the next scene
		/// load; Host.Load destroys every root object regardless.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public sealed class GameObject : Object
	{
		public int layer;
		bool active = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active) { return; }
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Host.loading) { Propagate(!was); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour && activeInHierarchy && !Host.loading) { behaviour.Enable(); }
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) {
				T found = c as T;
				if ((object)found != null) { return found; }
			}
			return null;
		}

		internal void Attach(Component component)
		{
			component.owner = this;
			components.Add(component);
		}

		internal void Collect<T>(List<T> found, bool children) where T : Component
		{
			foreach (Component c in components) {
				T match = c as T;
				if ((object)match != null) { found.Add(match); }
			}
			if (!children) { return; }
			foreach (Transform child in transform.children) {
				child.gameObject.Collect(found, true);
			}
		}

		/// <summary>
		/// Runs the messages of an object whose activeInHierarchy has just changed, and of its children.
		/// </summary>
		internal void Propagate(bool on)
		{
			foreach (Component c in components.ToArray()) {
				MonoBehaviour behaviour = c as MonoBehaviour;
				if ((object)behaviour == null || destroyed) { continue; }
				if (on) { behaviour.Enable(); } else { behaviour.Disable(); }
			}
			foreach (Transform child in transform.children.ToArray()) {
				if (child.gameObject.active) { child.gameObject.Propagate(on); }
			}
		}

		internal GameObject CloneTree(Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copy.layer = layer;
			copy.active = active;
			copies[this] = copy;
			copies[transform] = copy.transform;
			foreach (Component c in components) {
				if (c is Transform) { continue; }
				Component part = (Component)System.Activator.CreateInstance(c.GetType());
				copy.Attach(part);
				copies[c] = part;
			}
			foreach (Transform child in transform.children) {
				GameObject childCopy = child.gameObject.CloneTree(copies);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children.ToArray()) {
				child.gameObject.DestroyTree();
			}
			foreach (Component c in components) {
				MonoBehaviour behaviour = c as MonoBehaviour;
				if ((object)behaviour != null && behaviour.awoken) { behaviour.Send("OnDestroy"); }
				c.destroyed = true;
			}
			destroyed = true;
			Host.objects.Remove(this);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		/// <summary>
		/// The components of this object and of all below it.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			owner.Collect(found, true);
			return found.ToArray();
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			// The options are ignored, so a missing receiver is never reported, whereas Unity logs
			// an error for RequireReceiver.
			foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>()) {
				if (behaviour.enabledNow) { behaviour.Send(methodName); }
			}
		}
	}

	public class MonoBehaviour : Component
	{
		static Dictionary<(System.Type, string), MethodInfo> messages = new Dictionary<(System.Type, string), MethodInfo>();

		internal bool awoken;
		internal bool started;
		internal bool enabledNow;

		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			Host.StartCoroutine(this, (IEnumerator)method.Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Host.StopCoroutines(this);
		}

		internal void Enable()
		{
			if (enabledNow || !gameObject.activeInHierarchy) { return; }
			if (!awoken) {
				awoken = true;
				Send("Awake");
				if (!gameObject.activeInHierarchy) { return; }
			}
			enabledNow = true;
			Send("OnEnable");
		}

		internal void Disable()
		{
			if (!enabledNow) { return; }
			enabledNow = false;
			Send("OnDisable");
			StopAllCoroutines();
		}

		/// <summary>
		/// Calls the script's method of that name, if it has one, with the argument if it takes one.
		/// </summary>
		internal void Send(string message, object argument = null)
		{
			MethodInfo method;
			if (!messages.TryGetValue((GetType(), message), out method)) {
				method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(GetType(), message)] = method;
			}
			if (method == null) { return; }
			// An exception from a script's message is rethrown with its own stack and stops the
			// whole Host.Frame, whereas Unity logs it and goes on with the other scripts.
			try {
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting it keeps the world position, as in the engine.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				bool was = gameObject.activeInHierarchy;
				if (parentTransform) { parentTransform.children.Remove(this); }
				parentTransform = value;
				if (value) { value.children.Add(this); }
				position = world;
				if (was != gameObject.activeInHierarchy && !Host.loading) { gameObject.Propagate(!was); }
			}
		}

		// The stand-in's parents move their children but neither turn nor scale them.
		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Vector3 eulerAngles
		{
			get { return parentTransform ? parentTransform.eulerAngles + localEulerAngles : localEulerAngles; }
			set { localEulerAngles = parentTransform ? value - parentTransform.eulerAngles : value; }
		}

		public void Rotate(Vector3 eulers)
		{
			localEulerAngles += eulers;
		}
	}
}
