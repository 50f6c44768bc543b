// Stand-in for Unity's object model (part of the UnityEngine.dll stand-in, see Host.cs).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Only Awake is sent on activation here; Unity also sends OnEnable on activation and
			// OnDisable on deactivation.
			if (!was && activeInHierarchy) Wake(this);
		}

		public void SetActiveRecursively(bool value)
		{
			bool was = activeInHierarchy;
			foreach (Transform t in Tree(transform)) t.gameObject.active = value;
			if (!was && activeInHierarchy) Wake(this);
		}

		static IEnumerable<Transform> Tree(Transform root)
		{
			yield return root;
			foreach (Transform child in root.children.ToArray())
				foreach (Transform t in Tree(child)) yield return t;
		}

		/// <summary>Awake for each component not yet awake, in this object and its active children.</summary>
		static void Wake(GameObject o)
		{
			foreach (Component c in o.components.ToArray()) Wake(c);
			foreach (Transform child in o.transform.children.ToArray())
				if (child.gameObject.active) Wake(child.gameObject);
		}

		static void Wake(Component c)
		{
			if (c.awake) return;
			c.awake = true;
			if (c is MonoBehaviour b) Host.Send(b, "Awake");
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			Serialize(c, 0);
			components.Add(c);
			if (activeInHierarchy) Wake(c);
			return c;
		}

		/// <summary>As Unity's serializer does for a new component: a fresh instance in each null
		/// field of a serializable class type, an empty array for arrays, "" for strings.</summary>
		static void Serialize(object o, int depth)
		{
			// Only public fields are filled here; Unity also fills private fields marked
			// SerializeField.
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(o) != null || depth > 3) continue;
				System.Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(o, "");
				else if (t.IsArray) f.SetValue(o, System.Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(System.Type.EmptyTypes) != null)
				{
					object value = System.Activator.CreateInstance(t);
					Serialize(value, depth + 1);
					f.SetValue(o, value);
				}
			}
		}

		public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(System.Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		/// <summary>Delivers a message with its argument to every script on this object.</summary>
		public void SendMessage(string message, object argument)
		{
			// When no script has the method, nothing happens here; Unity's default form logs an
			// error that the message had no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Host.Send(b, message, argument);
		}

		/// <summary>
		/// Matches only the exact object name; Unity also accepts a '/'-separated path through the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		/// <summary>
		/// A tag that is not defined simply matches no object and gives null here, unlike Unity,
		/// which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(System.Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public Component[] GetComponentsInChildren(System.Type type)
		{
			var found = new List<Component>();
			foreach (Component c in gameObject.components)
				if (type.IsInstanceOfType(c)) found.Add(c);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine); }
		public void StartCoroutine(string methodName) { Host.StartCoroutine(this, (IEnumerator)Host.Send(this, methodName)); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// The world pose stays, as Unity keeps it when a transform is reparented.
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }

		/// <summary>Unity 4's form: turns about a world axis through this position, the angle in radians.</summary>
		public void RotateAround(Vector3 axis, float angle) { rotation = Quaternion.AngleAxis(angle * 57.29578f, axis) * rotation; }

		public Vector3 InverseTransformPoint(Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }

		/// <summary>
		/// Looks only at direct children by name; Unity's also follows a '/'-separated path.
		/// </summary>
		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }
	}
}
