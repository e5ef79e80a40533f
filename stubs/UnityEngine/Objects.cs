// Stand-in for Unity's engine (not the real engine): the object model (Object, Component, MonoBehaviour, GameObject, Transform).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		static int nextId;
		internal readonly int id = ++nextId;
		internal bool destroyed;
		string objName = "";

		public string name {
			get { Component c = this as Component; return c != null ? c.gameObject.objName : objName; }
			set { Component c = this as Component; if (c != null) { c.gameObject.objName = value; } else { objName = value; } }
		}

		// Unity's "fake null": a destroyed object equals null.
		public static bool operator ==(Object x, Object y) {
			bool xNull = (object)x == null, yNull = (object)y == null;
			if (xNull && yNull) {
				return true;
			}
			if (yNull) {
				return x.destroyed;
			}
			if (xNull) {
				return y.destroyed;
			}
			return ReferenceEquals(x, y);
		}
		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate(original, position, rotation);
		}
		public static void Destroy(Object obj) { Engine.DestroyLater(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.DestroyLater(obj, t); }

		public static Object FindObjectOfType(Type type) {
			foreach (GameObject g in Engine.SceneObjects()) {
				Component c = g.GetComponent(type);
				if (c != null) {
					return c;
				}
			}
			return null;
		}

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
	}

	public class Component : Object {
		GameObject go;
		internal bool awoken, started;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
		public Camera camera { get { return go.GetComponent<Camera>(); } }
		public string tag { get { return go.tag; } set { go.tag = value; } }

		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }

		internal void Attach(GameObject owner) { go = owner; }

		// Instantiate: the clone takes the original's state. Scripts: the public fields Unity would serialize.
		internal virtual void CopyFrom(Component src, Dictionary<Object, Object> map) {
			foreach (FieldInfo f in Engine.SerializedFields(GetType())) {
				object v;
				if (Engine.CopyValue(f.GetValue(src), map, out v)) {
					f.SetValue(this, v);
				}
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) {
			base.CopyFrom(src, map);
			enabled = ((Behaviour)src).enabled;
		}
	}

	public class MonoBehaviour : Behaviour {
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool asset; // the root of a prefab asset (Engine.Prefab)
		readonly Transform tr;
		/// <summary>
		/// Any string can be assigned here, whereas Unity throws when a tag that is not defined in
		/// the tag manager is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") {
		}
		public GameObject(string name) : this(name, false) {
		}
		internal GameObject(string name, bool isAsset) {
			this.name = name;
			asset = isAsset;
			tr = new Transform();
			tr.Attach(this);
			components.Add(tr);
			Engine.Register(this);
		}

		public Transform transform { get { return tr; } }

		// In the scene: alive and not (under) a prefab asset.
		internal bool InScene {
			get {
				if (destroyed) {
					return false;
				}
				Transform t = tr;
				while (t.parentT != null) {
					t = t.parentT;
				}
				return !t.gameObject.asset;
			}
		}

		public Component AddComponent(Type type) { return Engine.AddComponent(this, type); }
		public T AddComponent<T>() where T : Component { return (T)Engine.AddComponent(this, typeof(T)); }

		public Component GetComponent(Type type) {
			foreach (Component c in components) {
				if (!c.destroyed && type.IsAssignableFrom(c.GetType())) {
					return c;
				}
			}
			return null;
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage(string methodName) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) {
					Engine.Send(c, methodName);
				}
			}
		}

		/// <summary>
		/// A name containing '/' is compared as a whole here, unlike Unity's GameObject.Find, which
		/// treats it as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) {
			foreach (GameObject g in Engine.SceneObjects()) {
				if (g.name == name) {
					return g;
				}
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject g in Engine.SceneObjects()) {
				if (g.tag == tag) {
					return g;
				}
			}
			return null;
		}
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject g in Engine.SceneObjects()) {
				if (g.tag == tag) {
					found.Add(g);
				}
			}
			return found.ToArray();
		}
	}

	// Local pose kept relative to the parent; world values computed through the parent chain.
	public class Transform : Component {
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 localScl = Vector3.one;

		internal Transform() {
		}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value.Normalized(); } }
		public Vector3 localScale { get { return localScl; } set { localScl = value; } }

		internal Vector3 lossyScale { get { return parentT == null ? localScl : Vector3.Scale(parentT.lossyScale, localScl); } }

		public Vector3 position {
			get { return parentT == null ? localPos : parentT.position + parentT.rotation * Vector3.Scale(parentT.lossyScale, localPos); }
			set { localPos = parentT == null ? value : InvScale(Quaternion.Inverse(parentT.rotation) * (value - parentT.position), parentT.lossyScale); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRot : parentT.rotation * localRot; }
			set { localRot = parentT == null ? value.Normalized() : (Quaternion.Inverse(parentT.rotation) * value.Normalized()).Normalized(); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		static Vector3 InvScale(Vector3 v, Vector3 s) {
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
				localScl = parentT == null ? s : InvScale(s, parentT.lossyScale);
			}
		}

		internal void SetParentRaw(Transform p) {
			if (parentT != null) {
				parentT.children.Remove(this);
			}
			parentT = p;
			if (p != null) {
				p.children.Add(this);
			}
		}

		public Transform Find(string name) {
			Transform t = this;
			foreach (string part in name.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) {
					if (!c.destroyed && c.gameObject.name == part) {
						next = c;
						break;
					}
				}
				if (next == null) {
					return null;
				}
				t = next;
			}
			return t;
		}

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRot * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Transform target, Vector3 worldUp) { LookAt(target.position, worldUp); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) {
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) {
				rotation = Quaternion.LookRotation(d, worldUp);
			}
		}

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) {
			Transform t = (Transform)src;
			localPos = t.localPos;
			localRot = t.localRot;
			localScl = t.localScl;
		}
	}
}
