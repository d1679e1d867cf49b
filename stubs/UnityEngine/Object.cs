// A plain stand-in for Unity's engine, not Unity itself: objects, components and scripts.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps objects and components in plain lists, with each GameObject's Transform first, and
	/// finds and calls script messages by reflection.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public string name { get; set; }
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		// Clones a GameObject, or the GameObject of a component and returns the clone's component of that type.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var modele = original as GameObject ?? ((Component)original).gameObject;
			var clone = (GameObject)modele.MemberwiseClone();
			clone.name += "(Clone)";
			clone.components = modele.components.Select(c => (Component)c.MemberwiseClone()).ToList();
			foreach (var c in clone.components)
			{
				c.gameObject = clone;
				if (c is MonoBehaviour s) s.started = false;
			}
			// The clone gets no children, unlike Unity, which copies the whole hierarchy.
			clone.transform.children = new List<Transform>();
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Host.objects.Add(clone);
			return original is GameObject ? clone : clone.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj, float t = 0) => Host.destroys.Add((obj, Time.time + t));
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool active { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Only the flag changes; no OnEnable or OnDisable is sent, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public void SetActiveRecursively(bool value)
		{
			active = value;
			foreach (var child in transform.children) child.gameObject.SetActiveRecursively(value);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		// Calls that method on every script of the object, private ones too; an IEnumerator runs as a coroutine.
		public void SendMessage(string methodName, object value)
		{
			// A method that no script has is skipped silently here, where Unity logs an error by
			// default.
			foreach (var s in components.OfType<MonoBehaviour>().ToList()) s.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Host.Resume(new Host.Routine { owner = this, steps = routine });

		public static void print(object message) => Debug.Log(message);

		internal void Call(string methodName, object value)
		{
			var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			if (m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) StartCoroutine(routine);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		/// <summary>
		/// This is not tied to the parent, so children don't follow their parent's moves, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public void Translate(Vector3 translation) => position = position + rotation * translation;
		public void Rotate(float x, float y, float z) => rotation = new Quaternion { q = rotation.q * Quaternion.Euler(x, y, z).q };
		public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
		public Transform GetChild(int index) => children[index];
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
