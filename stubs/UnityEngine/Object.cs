// Stand-in for Unity's engine (not Unity): objects, components, transforms and scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object counts as null, as in Unity.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool aGone = !a, bGone = !b;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		// Copies the whole hierarchy of a GameObject into the scene and wakes it before returning.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast throws for anything but a GameObject, whereas Unity also takes a Component,
			// copies its GameObject and returns the copied component.
			GameObject clone = Host.Clone((GameObject)original);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Wake();
			return clone;
		}

		// Destroyed at the end of the frame, or t seconds of game time later.
		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Host.Doom(obj, t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool prefab, woken;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Wake();
		}

		/// <summary>
		/// No Awake is sent for a script added here, and Wake passes over objects already woken,
		/// whereas Unity runs Awake at once on a script added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		// A RectTransform takes the place of the plain Transform.
		internal Component Add(Component c)
		{
			c.gameObject = this;
			if (c is Transform t)
			{
				components.Remove(transform);
				transform = t;
				components.Insert(0, t);
			}
			else components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>()
		{
			return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).FirstOrDefault();
		}

		/// <summary>
		/// Matches the exact name only, whereas Unity also reads a name containing '/' as a path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		internal IEnumerable<GameObject> Tree()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}

		// Awake for each script of the objects in this tree that are active and have not woken yet.
		internal void Wake()
		{
			if (Host.building || prefab) return;
			foreach (GameObject g in Tree().ToArray())
			{
				if (g.woken || !g.activeInHierarchy) continue;
				g.woken = true;
				foreach (MonoBehaviour script in g.components.OfType<MonoBehaviour>().ToArray()) script.Send("Awake");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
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
			// Parent scale is left out of these conversions, whereas Unity's world position also
			// applies the parents' scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Along the object's own axes.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { rotation = Quaternion.LookRotation(worldPosition - position, worldUp); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the script's own method of that name (private ones too), if it has one.
		internal object Send(string message, params object[] args)
		{
			var method = Host.Method(GetType(), message, args.Length);
			if (method == null) return null;
			try { return method.Invoke(this, args); }
			catch (System.Reflection.TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
		}

		public void StartCoroutine(IEnumerator routine) { Host.StartCoroutine(this, routine, null); }
		public void StartCoroutine(string methodName) { Host.StartCoroutine(this, (IEnumerator)Send(methodName), methodName); }
		public void StopCoroutine(string methodName) { Host.Stop(this, methodName, false); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.Repeat(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Host.Stop(this, null, true); }
	}
}
