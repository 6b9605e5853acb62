// Stand-in for the Unity engine, which is not on these machines: objects, components and the
// player loop, with only the members that the project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// References inside the copy, in lists and arrays too, point at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; Unity's Instantiate also takes a component and
			// copies the object it sits on.
			var map = new Dictionary<object, object>();
			GameObject copy = ((GameObject)original).Copy(map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			List<Component> made = map.Values.OfType<Component>().Where(c => !(c is Transform)).ToList();
			foreach (Component c in made)
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					f.SetValue(c, Remap(f.GetValue(c), map));
			made.ForEach(c => c.Wake());
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value is IList list)
			{
				IList copy = value is Array array ? (IList)array.Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
				for (int i = 0; i < copy.Count; i++)
					copy[i] = Remap(copy[i], map);
				return copy;
			}
			return value != null && map.TryGetValue(value, out object mapped) ? mapped : value;
		}

		/// <summary>
		/// Here the object is only unparented and dropped from the scene list, so references to it
		/// stay non-null, whereas a destroyed Unity object compares equal to null; a component
		/// passed in throws here, where Unity would remove just that component.
		/// </summary>
		public static void DestroyImmediate(Object obj)
		{
			((GameObject)obj).transform.parent = null;
			((GameObject)obj).Unlist();
		}
	}

	public class GameObject : Object
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		/// <summary>
		/// Inactive objects are found too, as this stub has no active state; Unity's Find skips
		/// them.
		/// </summary>
		public static GameObject Find(string name) => scene.Find(g => g.name == name);

		// A public list left null starts empty, as the serializer leaves it.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			foreach (FieldInfo f in typeof(T).GetFields())
				if (f.GetValue(component) == null && f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(component, Activator.CreateInstance(f.FieldType));
			components.Add(component);
			component.Wake();
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() => GetComponent<T>() ?? transform.children.Select(t => t.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		internal GameObject Copy(Dictionary<object, object> map, Transform parent = null)
		{
			GameObject copy = new GameObject(name) { tag = tag };
			copy.transform.p = parent;
			parent?.children.Add(copy.transform);
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component c in components)
				copy.components.Add((Component)(map[c] = c.Clone()));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(map, copy.transform);
			return copy;
		}

		internal void Unlist()
		{
			scene.Remove(this);
			transform.children.ForEach(t => t.gameObject.Unlist());
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Clone() => (Component)MemberwiseClone();

		internal void Send(string message) => GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		internal void Wake()
		{
			Send("Awake");
			// OnEnable goes even to a disabled behaviour, unlike Unity.
			Send("OnEnable");
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		public static float time;

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((this, routine, time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
		}

		// The player loop's part, one frame long: Start once for each behaviour, then coroutines.
		public static void Step(float seconds)
		{
			time += seconds;
			var due = routines.Where(r => r.at <= time).ToList();
			routines.RemoveAll(due.Contains);
			// Start goes to disabled behaviours too, which Unity skips.
			foreach (MonoBehaviour b in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(started.Add).ToList())
				b.Send("Start");
			foreach (var r in due.Where(r => GameObject.scene.Contains(r.owner.gameObject)))
				r.owner.StartCoroutine(r.routine);
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform p;
		internal readonly List<Transform> children = new List<Transform>();
		public int childCount => children.Count;

		public Vector3 position
		{
			get => p == null ? localPosition : p.position + p.rotation * localPosition;
			set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
		}

		public Quaternion rotation
		{
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}

		public Transform parent
		{
			get => p;
			set
			{
				Vector3 oldPosition = position;
				Quaternion oldRotation = rotation;
				p?.children.Remove(this);
				p = value;
				p?.children.Add(this);
				position = oldPosition;
				rotation = oldRotation;
			}
		}
	}
}
