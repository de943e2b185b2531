// Stand-in for the Unity engine (UnityEngine): objects, components, the transform hierarchy and
// the behaviours' messages and coroutines, with only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects in one static world kept by Engine: new objects and components
	/// register there, Destroy only queues, Instantiate clones a hierarchy and then repoints the
	/// copies' fields through a map from originals to clones, and activation changes hand Engine
	/// the behaviours that were running before.
	/// </summary>
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Equals is plain reference identity here, so a destroyed object does not equal null
		/// through Equals, unlike Unity, whose Equals treats a destroyed object as null just as ==
		/// does.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.destroyQueue.Contains(obj))
				Engine.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keptOnLoad = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject clone = source.Clone(null, map);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Object made in map.Values)
				made.RemapFields(map);
			Engine.Introduce(clone);
			return map[original];
		}

		/// <summary>Active scene objects only; where several match, the one made last.</summary>
		public static Object FindObjectOfType(Type type)
		{
			return Engine.ActiveObjects().SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.ActiveObjects().Reverse().SelectMany(g => g.components).OfType<T>().ToArray();
		}

		internal virtual void RemapFields(Dictionary<Object, Object> map) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool keptOnLoad;
		internal bool inScene;
		/// <summary>
		/// Any string is accepted as a tag here, and FindGameObjectWithTag gives null for a tag no
		/// object uses, unlike Unity, which throws when a tag that is not defined in its tag list
		/// is set or searched for.
		/// </summary>
		public string tag = "Untagged";

		/// <summary>A new object joins the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform { gameObject = this };
			components.Add(ownTransform);
			inScene = true;
			Engine.objects.Add(this);
		}

		readonly Transform ownTransform;
		public Transform transform { get { return ownTransform; } }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			List<Behaviour> before = transform.Subtree().SelectMany(t => t.gameObject.components).OfType<Behaviour>().Where(b => b.isActiveAndEnabled).ToList();
			activeSelf = value;
			Engine.Reconcile(transform.Subtree(), before);
		}

		public void SetActiveRecursively(bool value)
		{
			List<Behaviour> before = transform.Subtree().SelectMany(t => t.gameObject.components).OfType<Behaviour>().Where(b => b.isActiveAndEnabled).ToList();
			foreach (Transform t in transform.Subtree())
				t.gameObject.activeSelf = value;
			Engine.Reconcile(transform.Subtree(), before);
		}

		/// <summary>Adds the types named by [RequireComponent] first, when they are missing.</summary>
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.m_Type0) == null)
					AddComponent(required.m_Type0);
			var component = (Component)Activator.CreateInstance(type, true);
			component.gameObject = this;
			components.Add(component);
			Engine.Introduce(component);
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return transform.Subtree().Where(t => includeInactive || t.gameObject.activeInHierarchy)
				.SelectMany(t => t.gameObject.components).Where(c => !c.destroyed).OfType<T>().ToArray();
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>Calls the named method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName, value);
		}

		/// <summary>Active scene objects only; where several match, the one made last.</summary>
		public static GameObject Find(string name)
		{
			// Only the whole name is compared here, unlike Unity's GameObject.Find, which also
			// follows a path of names separated by slashes.
			return Engine.ActiveObjects().FirstOrDefault(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.ActiveObjects().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
		}

		internal GameObject Clone(Transform parent, Dictionary<Object, Object> map)
		{
			var clone = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			map[this] = clone;
			map[transform] = clone.transform;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localRotation = transform.localRotation;
			clone.transform.localScale = transform.localScale;
			clone.transform.SetParentLocal(parent);
			foreach (Component component in components.Skip(1).Where(c => !c.destroyed))
			{
				var copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[component] = copy;
			}
			foreach (Transform child in transform.children)
				child.gameObject.Clone(clone.transform, map);
			return clone;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awakened, started;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return owner.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

		/// <summary>Calls the named method on this object and on each of its ancestors.</summary>
		public void SendMessageUpwards(string methodName, object value = null)
		{
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value);
		}

		internal virtual Component Copy()
		{
			var copy = (Component)MemberwiseClone();
			copy.awakened = copy.started = false;
			return copy;
		}

		/// <summary>Fields that point into the cloned hierarchy point at the clones instead.</summary>
		internal override void RemapFields(Dictionary<Object, Object> map)
		{
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = field.GetValue(this) as Object;
					Object clone;
					if (value != null && map.TryGetValue(value, out clone))
						field.SetValue(this, clone);
				}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool was = isActiveAndEnabled;
				isEnabled = value;
				if (was != isActiveAndEnabled && awakened)
					Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled { get { return isEnabled && !destroyed && owner.inScene && owner.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		/// <summary>Runs at once to the first yield.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			coroutine.Step();
			if (!coroutine.done)
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}

		/// <summary>By name, a method that returns no IEnumerator is simply run.</summary>
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			MethodInfo method = Engine.FindMethod(GetType(), methodName);
			object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			var routine = result as IEnumerator;
			if (routine == null)
				return null;
			Coroutine coroutine = StartCoroutine(routine);
			coroutine.methodName = methodName;
			return coroutine;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine coroutine in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName))
				coroutine.done = true;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>World position = parent's position + parent's rotation × local position.</summary>
		public Vector3 position
		{
			// The parents' localScale is left out of the world position here, unlike Unity, which
			// scales a child's local position by its parent's scale, so the two agree only when
			// every parent has scale one.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParentLocal(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Transform FindChild(string childName)
		{
			// Only a direct child's exact name matches here, unlike Unity's FindChild, which also
			// takes a slash-separated path down the hierarchy.
			return children.FirstOrDefault(c => c.name == childName);
		}

		internal void SetParentLocal(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		internal IEnumerable<Transform> Subtree()
		{
			yield return this;
			foreach (Transform child in children.ToList())
				foreach (Transform t in child.Subtree())
					yield return t;
		}
	}
}
