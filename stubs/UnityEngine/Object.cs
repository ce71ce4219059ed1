// Stand-in of the Unity engine for this project: objects, components and the transform hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		// A destroyed object compares equal to null, as in Unity.
		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || !a.Alive;
			bool bNull = ReferenceEquals(b, null) || !b.Alive;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// A live copy of a GameObject with its children and components; public fields are copied.
		/// Only Quaternion.identity is ever passed, so the copy starts unrotated.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, because any other argument fails the cast;
			// Unity also accepts a component, copies its whole GameObject and returns the copied
			// component.
			GameObject copy = Clone((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			return copy;
		}

		static GameObject Clone(GameObject source, Transform parent) {
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			foreach (Component c in source.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				// Only public instance fields are copied, with arrays cloned one level deep and
				// every other value shared by reference; Unity copies serialized fields instead,
				// and those include private fields marked SerializeField.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object v = f.GetValue(c);
					f.SetValue(n, v is Array a ? a.Clone() : v);
				}
				if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
				copy.Add(n);
			}
			foreach (Transform child in source.transform.children) {
				Clone(child.gameObject, copy.transform);
			}
			return copy;
		}

		/// <summary>
		/// Takes effect at the end of the frame, children too.
		/// </summary>
		public static void Destroy(Object obj) {
			// A component passed here is ignored, whereas Unity destroys just that component.
			if (obj is GameObject g) Engine.destroys.Add(g);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;
		readonly Transform ownTransform;

		public GameObject(string name = "New Game Object") {
			this.name = name;
			ownTransform = (Transform)Add(new Transform());
			Engine.Register(this);
		}

		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : class {
			foreach (Component c in components) {
				if (c is T t) return t;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : class {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T t) found.Add(t);
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Add(new T());
		}

		internal Component Add(Component c) {
			c.owner = this;
			components.Add(c);
			if (inScene && c is MonoBehaviour m) Engine.behaviours.Add(m);
			return c;
		}

		/// <summary>
		/// Only active objects of the scene are found.
		/// </summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool Alive { get { return owner != null && !owner.destroyed; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return owner.GetComponents<T>(); }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Calls the named method of this script after the given time, counted in frames.
		/// </summary>
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add(new Engine.Call(this, methodName, Time.frameCount + Mathf.RoundToInt(time / Time.deltaTime)));
		}
	}

	public class Transform : Component {
		Vector3 localPos;
		Vector3 localScl = new Vector3(1f, 1f, 1f);
		Vector3 euler;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		// Read back within 0 to 360, as Unity does.
		public Vector3 localEulerAngles {
			get { return new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)); }
			set { euler = value; }
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Scale(parentTransform.lossyScale, localScl); }
		}

		/// <summary>
		/// Only the z angle enters world positions, so x and y rotations never move children here,
		/// unlike Unity's full 3D rotation.
		/// </summary>
		float worldAngle { get { return euler.z + (parentTransform == null ? 0f : parentTransform.worldAngle); } }

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		/// <summary>
		/// Setting the parent keeps the world position.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = world;
			}
		}

		public Transform Find(string name) {
			// Only direct children are matched, by exact name; Unity also accepts a
			// slash-separated path to a deeper child.
			return children.Find(c => c.gameObject.name == name);
		}

		public Transform FindChild(string name) { return Find(name); }

		Vector3 TransformPoint(Vector3 p) {
			return position + Rotate(Scale(lossyScale, p), worldAngle);
		}

		Vector3 InverseTransformPoint(Vector3 world) {
			Vector3 p = Rotate(world - position, -worldAngle);
			Vector3 s = lossyScale;
			return new Vector3(Divide(p.x, s.x), Divide(p.y, s.y), Divide(p.z, s.z));
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }
		static float Wrap(float a) { a %= 360f; return a < 0f ? a + 360f : a; }
		static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

		static Vector3 Rotate(Vector3 p, float degrees) {
			float r = degrees * Mathf.Deg2Rad;
			return new Vector3(p.x * Mathf.Cos(r) - p.y * Mathf.Sin(r), p.x * Mathf.Sin(r) + p.y * Mathf.Cos(r), p.z);
		}
	}
}
