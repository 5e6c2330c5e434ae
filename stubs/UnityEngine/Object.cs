// Stand-in for the Unity 4 engine, not Unity's code: objects, components and transforms,
// written from what the game's scripts and the example host call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) Engine.doomed.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied in this stub, because the cast throws for anything
			// else. Unity's Instantiate also takes a component, clones its whole object and
			// returns the copied component.
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.kept = true;
		}

		// As in Unity, a destroyed object tests false and equals null.
		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
		public static bool operator ==(Object a, Object b) { return (!a || !b) ? !a && !b : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy) Engine.Awake(component);
			return component;
		}

		/// <summary>The first component that is a T, a subclass counting; null when none.</summary>
		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T) return (T)component;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal bool activeSelf { get { return active; } }
		internal bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			Engine.Switched(this, active);
			active = value;
			if (activeInHierarchy)
				foreach (Component component in components.ToArray()) Engine.Awake(component);
		}

		public static GameObject Find(string name)
		{
			// Names are compared whole here, while Unity's GameObject.Find also reads a name with
			// slashes as a path through the hierarchy.
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag nothing carries gives an empty array in this stub, unlike Unity, which throws
			// for a tag that is not defined.
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.layer = layer;
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components)
				if (component != transform) copy.Attach(component.Clone());
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		/// <summary>
		/// The tag is read-only here; Unity's Component.tag can also be set.
		/// </summary>
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }

		internal Component Clone()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = false;
			copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		/// <summary>A change is logged; a disabled script gets no Start, Update or GUI calls.</summary>
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				Engine.Switched(this, on);
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public sealed class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Setting the parent keeps the world pose; the parent's scale is left out of the pose.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 oldPosition = position;
				Quaternion oldRotation = rotation;
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
				position = oldPosition;
				rotation = oldRotation;
			}
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition; }
			set { localPosition = parentTransform ? parentTransform.rotation.Inverse() * (value - parentTransform.position) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? parentTransform.rotation.Inverse() * value : value; }
		}

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		/// <summary>A direct child by name, null when none.</summary>
		public Transform FindChild(string name)
		{
			return children.Find(child => child.name == name);
		}

		public Transform GetChild(int index) { return children[index]; }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point)
		{
			Vector3 way = point - position;
			if (way.magnitude == 0) return;
			rotation = Quaternion.Euler((float)(System.Math.Asin(-way.y / way.magnitude) * 180 / System.Math.PI), (float)(System.Math.Atan2(way.x, way.z) * 180 / System.Math.PI), 0);
		}
	}
}
