// Stand-in for the Unity engine, not the engine itself: objects, Instantiate and Destroy, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // == follows the engine, Equals stays by reference
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		static bool Alive(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool(Object obj) => Alive(obj);
		public static bool operator ==(Object a, Object b) => (Alive(a) || Alive(b)) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static T Instantiate<T>(T original) where T : Object => Instantiate(original, null);

		/// <summary>
		/// Copies the whole hierarchy of a GameObject or component, then points every field that refers
		/// to something inside the original hierarchy at its copy.
		/// </summary>
		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(copies, parent);
			foreach (Component component in copies.Values.OfType<Component>())
			{
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
				{
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object mapped)) field.SetValue(component, mapped);
					}
				}
			}
			copy.Refresh();
			return (T)copies[original];
		}

		/// <summary>
		/// Carried out at the end of the frame; a GameObject goes with its children.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add(obj);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public string tag = "Untagged";

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public Transform transform => (Transform)components[0];

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Refresh();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			component.Refresh();
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();

		/// <summary>
		/// The object and its descendants, active ones only.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component => Tree().Where(obj => obj.activeInHierarchy).SelectMany(obj => obj.components.OfType<T>()).ToArray();

		/// <summary>
		/// Reaches public and private methods of every behaviour on the object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				behaviour.Call(methodName, value == null ? new object[0] : new[] { value });
			}
		}

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(obj => obj.activeInHierarchy && obj.name == name);

		internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(child => child.gameObject.Tree()).Prepend(this);

		/// <summary>
		/// Brings Awake, OnEnable and OnDisable of the whole hierarchy in line with what is active now.
		/// </summary>
		internal void Refresh()
		{
			foreach (GameObject obj in Tree().ToArray())
			{
				foreach (Component component in obj.components.ToArray()) component.Refresh();
			}
		}

		internal GameObject Copy(Dictionary<Object, Object> copies, Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (Component component in components.Skip(1))
			{
				Component componentCopy = component.Copy();
				componentCopy.gameObject = copy;
				copy.components.Add(componentCopy);
				copies[component] = componentCopy;
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(copies, copy.transform);
			return copy;
		}
	}
}
