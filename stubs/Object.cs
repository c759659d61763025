// Stand-in for the Unity engine (UnityEngine): objects, components, the scene registry and the
// Unity 4 shortcut properties. Only what the game calls, plus what the host needs to run it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null test here; Unity also gives false for an object that has been destroyed.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return o != null;
		}

		/// <summary>Copies a GameObject with copies of its components, inactive as the original.</summary>
		public static Object Instantiate(Object original)
		{
			// Accepts only a GameObject and copies neither its children nor its Transform values,
			// and each component is a shallow member copy; Unity clones the whole hierarchy and
			// keeps its positions.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)c.MemberwiseCloneComponent();
				clone.gameObject = copy;
				copy.Attach(clone);
			}
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Activated();
		}

		// This object and its children have just become active in hierarchy.
		void Activated()
		{
			foreach (Component c in components.ToArray())
				c.OnActivated();
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.activeSelf)
					child.gameObject.Activated();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			return Attach(c);
		}

		internal Component Attach(Component c)
		{
			components.Add(c);
			if (activeInHierarchy)
				c.OnActivated();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		/// <summary>Calls the named method, private ones too, on every component of this object.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				MonoBehaviour.Call(c, methodName);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		internal virtual void OnActivated() { }
		internal object MemberwiseCloneComponent() { return MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>
		/// A plain field, so moving a parent leaves its children's positions unchanged; in Unity
		/// position is in world space and children move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
	}

	public static class Resources
	{
		/// <summary>Every component of the type, on inactive objects too.</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Component
		{
			return (T[])FindObjectsOfTypeAll(typeof(T));
		}

		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			Component[] found = GameObject.all.SelectMany(o => o.components).Where(c => type.IsInstanceOfType(c)).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
