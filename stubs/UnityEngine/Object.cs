// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform), written for the Krog game from how its scripts call it; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;
		public virtual string name { get => objectName; set => objectName = value; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (ReferenceEquals(obj, null)) return;
			Engine.ScheduleDestroy(obj, Time.time + t);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null);

		/// <summary>
		/// Only components are searched, so typeof(GameObject) gives an empty array here, while
		/// Unity returns the active GameObjects.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) =>
			Engine.LiveObjects().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).Cast<Object>().ToArray();

		// Copies the serialized fields of this object into a fresh one of its type (Instantiate).
		internal virtual Object CloneShallow()
		{
			var copy = (Object)Activator.CreateInstance(GetType(), true);
			copy.objectName = objectName;
			foreach (var f in SerializedFields(GetType())) f.SetValue(copy, f.GetValue(this));
			return copy;
		}
		internal static IEnumerable<FieldInfo> SerializedFields(Type t)
		{
			for (; t != null && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					bool engine = f.DeclaringType.Assembly == typeof(Object).Assembly;
					if (engine || f.IsPublic || f.IsDefined(typeof(SerializeField), true)) yield return f;
				}
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Only one required type per attribute here, while Unity's RequireComponent also takes two
		/// or three types.
		/// </summary>
		public Type m_Type0;
		public RequireComponent(Type t) { m_Type0 = t; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true, prefab;
		string objectTag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			components.Add(new Transform { gameObjectRef = this });
			if (inScene) Engine.scene.Add(this); else prefab = true;
		}

		public GameObject gameObject => this;
		public Transform transform => (Transform)components[0];
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined
		/// in its tag list.
		/// </summary>
		public string tag { get => objectTag; set => objectTag = value; }

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			activeSelf = value;
			// Deactivating only clears the flag here, with no OnDisable sent, unlike Unity.
			if (value && !prefab && activeInHierarchy) Engine.AwakeTree(this);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectRef = this;
			components.Add(c);
			if (!prefab && activeInHierarchy) Engine.Awake(c);
			return c;
		}
		public Component AddComponent(string className)
		{
			var t = Engine.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: script " + className + " does not exist"); return null; }
			return AddComponent(t);
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		public Component GetComponent(string type) => components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component[] GetComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray();
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			var c = GetComponent(type);
			if (c != null) return c;
			foreach (Transform t in transform) { c = t.gameObject.GetComponentInChildren(type); if (c != null) return c; }
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren(typeof(T), false).Cast<T>().ToArray();
		public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
		{
			var list = new List<Component>();
			if (!includeInactive && !activeInHierarchy) return list.ToArray();
			list.AddRange(GetComponents(type));
			foreach (Transform t in transform) list.AddRange(t.gameObject.GetComponentsInChildren(type, includeInactive));
			return list.ToArray();
		}

		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Camera camera => GetComponent<Camera>();

		public void SendMessage(string method) => Engine.Send(this, method, null, false);
		public void SendMessage(string method, object value) => Engine.Send(this, method, value, true);

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				var parts = name.Trim('/').Split('/');
				var root = Engine.LiveObjects().FirstOrDefault(g => g.name == parts[0] && g.transform.parent == null && g.activeInHierarchy);
				var t = root?.transform;
				for (int i = 1; t != null && i < parts.Length; i++) t = t.Find(parts[i]);
				return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
			}
			return Engine.LiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
		/// <summary>
		/// A tag that is not defined matches nothing and gives null here, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.LiveObjects().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;
		internal bool awoken, started;
		public GameObject gameObject => gameObjectRef;
		public Transform transform => gameObjectRef.transform;
		public override string name { get => gameObjectRef.name; set => gameObjectRef.name = value; }
		/// <summary>
		/// Read-only here, while Unity's Component.tag can also be set.
		/// </summary>
		public string tag { get => gameObjectRef.tag; }

		public Component GetComponent(Type type) => gameObjectRef.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObjectRef.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() where T : Component => gameObjectRef.GetComponentsInChildren<T>();

		public Animation animation => gameObjectRef.animation;
		public AudioSource audio => gameObjectRef.audio;
		public Collider collider => gameObjectRef.collider;
		public Renderer renderer => gameObjectRef.renderer;
		public Rigidbody rigidbody => gameObjectRef.rigidbody;
		public GUIText guiText => gameObjectRef.guiText;
		public GUITexture guiTexture => gameObjectRef.guiTexture;
		public Camera camera => gameObjectRef.camera;

		public void SendMessage(string method) => gameObjectRef.SendMessage(method);
		public void SendMessage(string method, object value) => gameObjectRef.SendMessage(method, value);

		internal override Object CloneShallow()
		{
			var copy = (Component)base.CloneShallow();
			copy.gameObjectRef = null; copy.awoken = false; copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		/// <summary>
		/// Changing enabled only stores the flag, with no OnEnable or OnDisable call, unlike Unity.
		/// </summary>
		public bool enabled { get => isEnabled; set => isEnabled = value; }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = Engine.FindMethod(GetType(), methodName, value != null);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var r = m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null) as IEnumerator;
			return r == null ? null : Engine.StartCoroutine(this, r);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => Engine.CancelInvoke(this, null);
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Vector3 localPos, localScl = Vector3.one;
		Quaternion localRot = Quaternion.identity;
		Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentRef == null ? null : parentRef;
			set
			{
				// Keeps world position and rotation when reparenting, but not world scale:
				// localScale stays as it was, so lossyScale changes under a scaled parent, unlike
				// Unity, which also keeps world scale.
				Vector3 p = position; Quaternion r = rotation;
				parentRef?.children.Remove(this);
				parentRef = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}
		internal void SetParentLocal(Transform p) { parentRef = p; p.children.Add(this); }
		public int childCount => children.Count(c => !c.destroyed);
		public IEnumerator GetEnumerator() => children.Where(c => !c.destroyed).ToList().GetEnumerator();
		/// <summary>
		/// Matches a direct child's name only, so a path such as "a/b" finds nothing here, unlike
		/// Unity's Transform.Find, which walks the path.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(c => !c.destroyed && c.name == name);
		public Transform FindChild(string name) => Find(name);

		public Vector3 localPosition { get => localPos; set => localPos = value; }
		public Quaternion localRotation { get => localRot; set => localRot = value; }
		public Vector3 localScale { get => localScl; set => localScl = value; }
		public Vector3 lossyScale => parent == null ? localScl : Vector3.Scale(parent.lossyScale, localScl);
		public Vector3 position
		{
			get => parent == null ? localPos : parent.TransformPoint(localPos);
			set => localPos = parent == null ? value : parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => parent == null ? localRot : parent.rotation * localRot;
			set => localRot = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// Read-only here, unlike Unity, where setting forward turns the transform.
		/// </summary>
		public Vector3 forward { get => rotation * Vector3.forward; }
		public Vector3 up => rotation * Vector3.up;

		public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(rotation) * (p - position); var s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		public void Translate(Vector3 v) => Translate(v, Space.Self);
		public void Translate(Vector3 v, Space space) => position += space == Space.Self ? rotation * v : v;
		// The old form: turn about a world axis through its own position, angle in radians.
		public void RotateAround(Vector3 axis, float angle) => rotation = Quaternion.AngleAxis(angle * Mathf.Rad2Deg, axis) * rotation;
		// A missing target leaves the rotation as it is.
		public void LookAt(Transform target) { if (target) LookAt(target.position); }
		public void LookAt(Vector3 point) => LookAt(point, Vector3.up);
		public void LookAt(Vector3 point, Vector3 worldUp) { var d = point - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d, worldUp); }

		internal override Object CloneShallow()
		{
			var t = new Transform { localPos = localPos, localRot = localRot, localScl = localScl };
			return t;
		}
	}
}
