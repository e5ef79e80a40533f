// Stand-in for Unity's engine (not the real engine): built-in components and assets; they keep their state, nothing renders or sounds.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// Perspective camera: looks along its transform's +Z, vertical field of view in degrees, aspect from the screen, viewport origin bottom-left.
	public class Camera : Behaviour {
		public float fieldOfView = 60f;

		public static Camera main {
			get {
				foreach (GameObject g in Engine.SceneObjects()) {
					if (g.tag == "MainCamera") {
						Camera c = g.GetComponent<Camera>();
						if (c != null && c.enabled) {
							return c;
						}
					}
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }

		public Vector3 WorldToViewportPoint(Vector3 position) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float th = TanHalf;
			return new Vector3(0.5f + 0.5f * l.x / (l.z * th * aspect), 0.5f + 0.5f * l.y / (l.z * th), l.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}
		// z of the screen point: distance along the camera's forward.
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float th = TanHalf, d = position.z;
			float vx = position.x / Screen.width, vy = position.y / Screen.height;
			Vector3 l = new Vector3((vx - 0.5f) * 2f * d * th * aspect, (vy - 0.5f) * 2f * d * th, d);
			return transform.position + transform.rotation * l;
		}

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) {
			base.CopyFrom(src, map);
			fieldOfView = ((Camera)src).fieldOfView;
		}
	}

	public sealed class AudioSource : Behaviour {
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Plays nothing and leaves isPlaying as it was, unlike Unity, which plays the clip once
		/// without stopping what the source is already playing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) {
		}
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }

		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) {
			base.CopyFrom(src, map);
			AudioSource a = (AudioSource)src;
			volume = a.volume;
		}
	}

	public sealed class AudioClip : Object {
	}

	public class Texture : Object {
		public int width, height;
	}

	public sealed class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() {
		}
		public Material(Material source) {
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
		}
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
	}

	public class Renderer : Component {
		public Material[] materials = new Material[] { new Material() };
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) {
			Material[] m = ((Renderer)src).materials;
			materials = new Material[m.Length];
			for (int i = 0; i < m.Length; i++) {
				materials[i] = m[i] == null ? null : new Material(m[i]);
			}
		}
	}

	public class MeshRenderer : Renderer {
	}

	// A plain Collider is a sphere of radius 0.5; both scale with the transform's largest scale.
	public class Collider : Component {
		internal virtual float Radius { get { return 0.5f; } }
	}

	public sealed class SphereCollider : Collider {
		public float radius = 0.5f;
		internal override float Radius { get { return radius; } }
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { radius = ((SphereCollider)src).radius; }
	}

	public class Collision {
		readonly GameObject go;
		internal Collision(GameObject other) { go = other; }
		public GameObject gameObject { get { return go; } }
	}

	public class ParticleEmitter : Component {
		public bool emit = true;
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) { emit = ((ParticleEmitter)src).emit; }
	}

	public sealed class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Emits nothing here, unlike Unity, which spawns count particles at once.
		/// </summary>
		public void Emit(int count) { }
		internal override void CopyFrom(Component src, Dictionary<Object, Object> map) {
		}
	}

	public struct RaycastHit {
		public Collider collider { get; internal set; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	public sealed class Physics {
		internal static HashSet<int> ignoredLayers = new HashSet<int>();
		public static void IgnoreLayerCollision(int layer1, int layer2) {
			ignoredLayers.Add(layer1 * 32 + layer2);
			ignoredLayers.Add(layer2 * 32 + layer1);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) {
			return Engine.Linecast(start, end, out hitInfo, ~4); // every layer but Ignore Raycast
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) {
			return Engine.Linecast(start, end, out hitInfo, layerMask);
		}
	}
}
