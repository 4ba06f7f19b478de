// Stand-in of Unity's scene objects (Object, GameObject, Component, Transform, behaviours), written from what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name;
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		// A destroyed Object converts to false, as in Unity.
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		// Takes effect at the end of the frame.
		public static void Destroy(Object o) { if (o) Host.toDestroy.Add(o); }

		// Copies the object with its children and components; references inside the copy point into the copy.
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(original as GameObject, map);
			foreach (Component c in map.Values.OfType<Component>())
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(c);
						if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
					}
			copy.inScene = true;
			Host.roots.Add(copy);
			Host.Changed(copy, false);
			return copy as T;
		}

		private static GameObject Copy(GameObject original, Dictionary<object, object> map)
		{
			var copy = new GameObject(original.name, false);
			copy.activeSelf = original.activeSelf;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component c in original.components)
			{
				var k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				if (k is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in original.transform)
				Copy(child.gameObject, map).transform.SetParent(copy.transform);
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public Transform transform { get; }
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : inScene);

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			if (inScene)
			{
				this.inScene = true;
				Host.roots.Add(this);
			}
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			Host.Changed(this, was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && activeInHierarchy) Host.Wake(b);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Host.Tree(this).SelectMany(g => g.components.OfType<T>()).ToArray(); }

		// Active objects only: a name anywhere, or a path ("/Root/Child" from the roots).
		public static GameObject Find(string path)
		{
			string[] names = path.Trim('/').Split('/');
			IEnumerable<GameObject> starts = path.StartsWith("/") ? Host.roots.Where(r => r.activeInHierarchy) : Host.Active();
			foreach (GameObject start in starts.Where(s => s.name == names[0]).ToList())
			{
				Transform t = start.transform;
				for (int i = 1; i < names.Length && t != null; i++)
					t = t.children.FirstOrDefault(c => c.name == names[i] && c.gameObject.activeSelf);
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Call(b, methodName, value);
		}

		public void BroadcastMessage(string methodName)
		{
			foreach (GameObject g in Host.Tree(this).ToList()) g.SendMessage(methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy) Host.Call(b, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }
		public void StopAllCoroutines() { Host.StopCoroutines(this); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				bool was = gameObject.activeInHierarchy;
				SetParent(value);
				if (value == null)
				{
					gameObject.inScene = true;
					Host.roots.Add(gameObject);
				}
				Host.Changed(gameObject, was);
			}
		}

		internal void SetParent(Transform value)
		{
			if (_parent != null) _parent.children.Remove(this);
			else Host.roots.Remove(gameObject);
			gameObject.inScene = false;
			_parent = value;
			if (value != null) value.children.Add(this);
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// A path of child names; inactive children too.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string n in path.Split('/'))
				if (t != null) t = t.children.FirstOrDefault(c => c.name == n);
			return t;
		}

		public Vector3 lossyScale => _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale);

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set
			{
				if (_parent == null) { localPosition = value; return; }
				Vector3 s = _parent.lossyScale, d = value - _parent.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class HideInInspector : Attribute { }
}
