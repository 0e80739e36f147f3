// Stand-in for the engine's object model: Object (with the engine's "destroyed equals null"),
// GameObject, Component, Behaviour, MonoBehaviour, Instantiate of prefabs, the inspector
// attributes, Debug and Resources. A plain replacement driven by EngineLoop; no engine here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name;
		internal bool destroyed;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) { return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f) { EngineLoop.Destroy(obj, t); }

		/// <summary>Keeps the object's root (and so its children) across level loads.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			Transform t = target is GameObject go ? go.transform : ((Component)target).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			Transform t = original is GameObject go ? go.transform : ((Component)(Object)original).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>
		/// Copies the object with its children and components; serialized fields are copied and
		/// references to the original's own parts point at the copy's. The copy is active and awake.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component)
					CopyFields(pair.Key, pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.SetActive(true);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			foreach (Component c in source.components)
				map[c] = c is Transform && !(c is RectTransform) ? copy.transform : copy.Attach(c.GetType());
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))
						continue;
					object value = f.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						value = mapped;
					f.SetValue(to, value);
				}
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		string m_Tag = "Untagged";

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			EngineLoop.objects.Add(this);
		}

		public Transform transform { get; internal set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return m_Tag; } set { m_Tag = value; } }
		public int layer { get; set; }
		public bool activeSelf { get; internal set; }
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>Activating runs Awake on the components of the objects that wake with it.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && activeInHierarchy)
				Wake(this);
		}

		static void Wake(GameObject go)
		{
			if (!go.activeSelf) return;
			foreach (Component c in go.components.ToArray())
				EngineLoop.Awake(c);
			foreach (Transform child in go.transform.children.ToArray())
				Wake(child.gameObject);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null)
					AddComponent(r.m_Type0);
			Component c = Attach(type);
			if (activeInHierarchy)
				EngineLoop.Awake(c);
			return c;
		}

		internal Component Attach(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			if (c is RectTransform rect)
			{
				transform.ReplaceWith(rect);
				components[components.IndexOf(transform)] = rect;
				transform = rect;
			}
			else
				components.Add(c);
			return c;
		}

		Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			return found.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
			return found;
		}

		public static GameObject Find(string name)
		{
			return EngineLoop.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return EngineLoop.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)EngineLoop.Message(GetType(), methodName).Invoke(this, null));
		}

		public void Invoke(string methodName, float time) { EngineLoop.Invoke(this, methodName, time); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>
	/// A resource is an inactive object named like its path carrying the behaviour class of that
	/// name; each unset public GameObject or component field gets a child object of its own.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out GameObject found) && found != null)
				return found;
			Type type = null;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in assembly.GetTypes())
					if (t.Name == path && typeof(MonoBehaviour).IsAssignableFrom(t))
						type = t;
			if (type == null)
				return null;
			var resource = new GameObject(path);
			resource.SetActive(false);
			Object.DontDestroyOnLoad(resource);
			Component behaviour = resource.AddComponent(type);
			foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				bool isComponent = typeof(Component).IsAssignableFrom(f.FieldType);
				if ((isComponent || f.FieldType == typeof(GameObject)) && f.GetValue(behaviour) == null)
				{
					var part = new GameObject(f.Name);
					part.transform.SetParent(resource.transform, false);
					object value = part;
					if (f.FieldType == typeof(Transform))
						value = part.transform;
					else if (isComponent)
						value = part.AddComponent(f.FieldType);
					f.SetValue(behaviour, value);
				}
			}
			return loaded[path] = resource;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class MultilineAttribute : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
