// Stand-in for Unity's engine (not the real engine): the host's handle on it (Engine) and the frame loop, messages, Instantiate, Destroy, collisions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class DrawnItem {
		public string Kind; // "label", "box", "texture", "button"
		public Rect Rect;   // absolute, GUI space (origin top-left)
		public string Text; // label text or texture name
	}

	public static class Engine {
		public static float FrameSeconds = 0.02f;
		public static Action<int> SceneLoader;
		public static bool QuitRequested;
		public static Vector2[] Touches = new Vector2[0];
		public static List<DrawnItem> Drawn = new List<DrawnItem>();

		static List<GameObject> objects = new List<GameObject>();
		static List<Component> scripts = new List<Component>();
		static bool building;
		static List<Component> built = new List<Component>();
		static List<KeyValuePair<Object, double>> pendingDestroys = new List<KeyValuePair<Object, double>>();
		static HashSet<long> touching = new HashSet<long>();
		static bool tapPending, backPending;
		static Vector2 tapPos;
		internal static bool backThisFrame;
		internal static Touch[] frameTouches = new Touch[0];
		internal static Vector3 mouse;
		internal static int pendingLevel = -1;
		internal static double now;

		public static void SetScreen(int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		public static string PrefsFile {
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.Load(value); }
		}

		public static void BeginScene() {
			building = true;
			built.Clear();
		}

		public static void EndScene() {
			building = false;
			Component[] list = built.ToArray();
			built.Clear();
			foreach (Component c in list) {
				if (!c.destroyed && c.gameObject.InScene) {
					Awake(c);
				}
			}
		}

		public static GameObject Prefab(string name) {
			return new GameObject(name, true);
		}

		public static void DestroyAll() {
			foreach (GameObject g in objects.ToArray()) {
				if (g.InScene && g.transform.parentT == null) {
					DestroyNow(g);
				}
			}
			objects.Clear(); // prefab assets need no place in the scene's lists
			scripts.Clear();
			built.Clear();
			pendingDestroys.Clear();
			touching.Clear();
			tapPending = false;
			backPending = false;
		}

		public static void Tap(Vector2 screenPos) {
			tapPending = true;
			tapPos = screenPos;
		}

		public static void Back() {
			backPending = true;
		}

		public static void Frame() {
			now += FrameSeconds;
			Time.time = (float)now;
			Time.deltaTime = FrameSeconds;
			bool tap = tapPending;
			tapPending = false;
			backThisFrame = backPending;
			backPending = false;
			List<Touch> ts = new List<Touch>();
			if (tap) {
				ts.Add(new Touch(tapPos));
			}
			foreach (Vector2 p in Touches) {
				ts.Add(new Touch(p));
			}
			frameTouches = ts.ToArray();
			if (frameTouches.Length > 0) {
				mouse = new Vector3(frameTouches[0].position.x, frameTouches[0].position.y, 0);
			}

			StartPending();
			// FixedUpdate runs exactly once per frame here, just before Update, with
			// Time.deltaTime fixed at FrameSeconds, whereas Unity runs it zero or more times per
			// frame on its own fixed step.
			Broadcast("FixedUpdate");
			Broadcast("Update");
			StartPending();
			// Collisions are tested after Update, unlike Unity, whose physics step and its trigger
			// and collision messages come after FixedUpdate and before Update.
			Collide();
			if (tap) { // as in Unity, a Layout event comes before each event
				GuiPass(EventType.Layout);
				GuiPass(EventType.MouseDown);
				GuiPass(EventType.Layout);
				GuiPass(EventType.MouseUp);
			}
			Drawn = new List<DrawnItem>();
			GuiPass(EventType.Layout);
			GuiPass(EventType.Repaint);
			Event.current.type = EventType.Layout;
			DueDestroys();
			backThisFrame = false;
			frameTouches = new Touch[0];

			if (pendingLevel >= 0) {
				int n = pendingLevel;
				pendingLevel = -1;
				if (SceneLoader != null) {
					SceneLoader(n);
				}
			}
		}

		// ---- objects and components

		internal static void Register(GameObject g) {
			objects.Add(g);
		}

		internal static IEnumerable<GameObject> SceneObjects() {
			foreach (GameObject g in objects.ToArray()) {
				if (g.InScene) {
					yield return g;
				}
			}
		}

		internal static Component AddComponent(GameObject g, Type type) {
			Component c = Create(g, type);
			if (building || !g.InScene) {
				built.Add(c);
			}
			else {
				Awake(c);
			}
			return c;
		}

		static Component Create(GameObject g, Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			c.Attach(g);
			g.components.Add(c);
			if (c is MonoBehaviour) {
				scripts.Add(c);
			}
			return c;
		}

		// Clones the whole hierarchy: new components, state copied, references inside the clone re-pointed; Awake at once.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			Component oc = original as Component;
			GameObject src = oc != null ? oc.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component[]> pairs = new List<Component[]>();
			GameObject clone = CloneTree(src, null, map, pairs);
			foreach (Component[] p in pairs) {
				p[1].CopyFrom(p[0], map);
			}
			clone.name = src.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component[] p in pairs) {
				if (!(p[1] is Transform)) {
					Awake(p[1]);
				}
			}
			return oc != null ? map[oc] : clone;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs) {
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.layer = src.layer;
			map[src] = g;
			map[src.transform] = g.transform;
			g.transform.SetParentRaw(parent);
			pairs.Add(new Component[] { src.transform, g.transform });
			foreach (Component c in src.components) {
				if (!c.destroyed && !(c is Transform)) {
					Component n = Create(g, c.GetType());
					map[c] = n;
					pairs.Add(new Component[] { c, n });
				}
			}
			foreach (Transform child in src.transform.children.ToArray()) {
				if (!child.destroyed) {
					CloneTree(child.gameObject, g.transform, map, pairs);
				}
			}
			return g;
		}

		static Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

		// The fields Unity serializes on a script and so copies on Instantiate: public instance fields of the game's classes.
		internal static FieldInfo[] SerializedFields(Type t) {
			FieldInfo[] fs;
			if (!fieldCache.TryGetValue(t, out fs)) {
				List<FieldInfo> l = new List<FieldInfo>();
				// Only public fields are copied, while Unity also serializes and copies private
				// fields marked [SerializeField].
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					if (!f.IsInitOnly && f.DeclaringType.Assembly != typeof(Engine).Assembly) {
						l.Add(f);
					}
				}
				fs = l.ToArray();
				fieldCache[t] = fs;
			}
			return fs;
		}

		// A serialized value as the clone gets it; false for types Unity does not serialize (the clone keeps its initializer).
		internal static bool CopyValue(object v, Dictionary<Object, Object> map, out object result) {
			result = v;
			if (v == null || v is string || v.GetType().IsValueType) {
				return true;
			}
			Object o = v as Object;
			if (o != null) {
				Object m;
				if (map.TryGetValue(o, out m)) {
					result = m;
				}
				return true;
			}
			Array a = v as Array;
			if (a != null) {
				Array b = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) {
					object e;
					CopyValue(a.GetValue(i), map, out e);
					b.SetValue(e, i);
				}
				result = b;
				return true;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object x in (IList)v) {
					object e;
					CopyValue(x, map, out e);
					l.Add(e);
				}
				result = l;
				return true;
			}
			if (v is GUIStyle) {
				result = new GUIStyle((GUIStyle)v);
				return true;
			}
			// Any other class instance, including a [Serializable] one, is left out here, while
			// Unity would give the clone its own copy of it.
			return false;
		}

		// ---- destroying

		internal static void DestroyLater(Object obj, float t) {
			if ((object)obj != null && !obj.destroyed) {
				pendingDestroys.Add(new KeyValuePair<Object, double>(obj, now + t));
			}
		}

		static void DueDestroys() {
			for (int i = 0; i < pendingDestroys.Count; i++) {
				KeyValuePair<Object, double> p = pendingDestroys[i];
				if (p.Value <= now + 1e-6) {
					pendingDestroys.RemoveAt(i);
					i--;
					DestroyNow(p.Key);
				}
			}
			objects.RemoveAll(g => g.destroyed);
			scripts.RemoveAll(c => c.destroyed);
		}

		static void DestroyNow(Object obj) {
			if (obj.destroyed) {
				return;
			}
			GameObject g = obj as GameObject;
			if (g == null) {
				Component c = obj as Component;
				if (c == null) { // an asset, such as a material
					obj.destroyed = true;
					return;
				}
				if (c is MonoBehaviour && c.awoken) {
					Send(c, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> all = new List<GameObject>();
			Collect(g, all);
			foreach (GameObject x in all) {
				foreach (Component c in x.components.ToArray()) {
					if (c is MonoBehaviour && c.awoken && !c.destroyed) {
						Send(c, "OnDestroy");
					}
				}
			}
			foreach (GameObject x in all) {
				x.destroyed = true;
				foreach (Component c in x.components) {
					c.destroyed = true;
				}
			}
			g.transform.SetParentRaw(null);
		}

		static void Collect(GameObject g, List<GameObject> all) {
			all.Add(g);
			foreach (Transform c in g.transform.children) {
				Collect(c.gameObject, all);
			}
		}

		// ---- messages

		static Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<string> reported = new HashSet<string>();

		// Unity's rule: from the runtime type upward, the first type that declares the message decides; that one method runs.
		static MethodInfo Find(Type type, string name, Type arg) {
			MethodInfo found;
			if (methodCache.TryGetValue((type, name), out found)) {
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name) {
						continue;
					}
					ParameterInfo[] ps = m.GetParameters();
					if (arg == null ? ps.Length == 0 : (ps.Length == 1 && ps[0].ParameterType == arg)) {
						found = m;
						break;
					}
				}
				if (found != null) {
					break;
				}
			}
			methodCache[(type, name)] = found;
			return found;
		}

		internal static bool Send(Component c, string name) { return Call(c, Find(c.GetType(), name, null), null); }

		static bool Call(Component c, MethodInfo m, object arg) {
			if (m == null) {
				return false;
			}
			try {
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new object[] { arg }, null);
			}
			catch (Exception e) {
				// Unity logs a script's exception and goes on with the frame.
				string msg = c.GetType().Name + "." + m.Name + ": " + e.GetType().Name + ": " + e.Message;
				// An exception with the same type, script, method and message is printed only the
				// first time, whereas Unity logs it each time it is thrown.
				if (reported.Add(msg)) {
					Console.Error.WriteLine("[Unity] exception in " + msg + Environment.NewLine + e.StackTrace);
				}
			}
			return true;
		}

		static void Awake(Component c) {
			if (c.awoken) {
				return;
			}
			c.awoken = true;
			if (c is MonoBehaviour) {
				// No OnEnable message follows Awake in this stub, unlike Unity, which sends
				// OnEnable to an enabled script on an active object.
				Send(c, "Awake");
			}
		}

		static bool Live(Component c) {
			return !c.destroyed && c.awoken && c.gameObject.InScene;
		}

		static void EnsureStarted(Component c) {
			if (!c.started) {
				c.started = true;
				Send(c, "Start");
			}
		}

		static void StartPending() {
			foreach (Component c in scripts.ToArray()) {
				if (Live(c) && !c.started && ((Behaviour)c).enabled) {
					EnsureStarted(c);
				}
			}
		}

		static void Broadcast(string name) {
			foreach (Component c in scripts.ToArray()) {
				if (Live(c) && ((Behaviour)c).enabled) {
					EnsureStarted(c);
					if (Live(c)) {
						Send(c, name);
					}
				}
			}
		}

		static void GuiPass(EventType type) {
			Event.current.type = type;
			foreach (Component c in scripts.ToArray()) {
				if (Live(c) && ((Behaviour)c).enabled) {
					MethodInfo m = Find(c.GetType(), "OnGUI", null);
					if (m != null) {
						EnsureStarted(c);
						GUI.BeginPass();
						Call(c, m, null);
					}
				}
			}
		}

		// ---- collisions: spheres at the transforms' positions; the first frame a pair overlaps, both sides hear of it

		struct Body {
			public Collider c;
			public Vector3 p;
			public float r;
			public GameObject root;
		}

		static List<Body> Bodies(int mask) {
			List<Body> l = new List<Body>();
			foreach (GameObject g in SceneObjects()) {
				if ((mask & (1 << g.layer)) == 0) {
					continue;
				}
				foreach (Component c in g.components) {
					Collider col = c as Collider;
					if (col != null && !col.destroyed) {
						Body b;
						b.c = col;
						Transform t = g.transform;
						b.p = t.position;
						Vector3 s = t.lossyScale;
						b.r = col.Radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
						while (t.parentT != null) {
							t = t.parentT;
						}
						b.root = t.gameObject;
						l.Add(b);
					}
				}
			}
			return l;
		}

		static void Collide() {
			List<Body> bs = Bodies(-1);
			HashSet<long> next = new HashSet<long>();
			List<Body[]> enter = new List<Body[]>();
			for (int i = 0; i < bs.Count; i++) {
				for (int j = i + 1; j < bs.Count; j++) {
					Body a = bs[i], b = bs[j];
					// No Rigidbody is needed for a pair to report a hit here, while Unity sends
					// trigger and collision messages only when at least one side has a Rigidbody.
					if (a.root == b.root || Physics.ignoredLayers.Contains(a.c.gameObject.layer * 32 + b.c.gameObject.layer)) {
						continue;
					}
					float rr = a.r + b.r;
					// Every collider is treated as a sphere of Radius times the largest absolute
					// scale axis, whatever its shape in Unity.
					if ((a.p - b.p).sqrMagnitude <= rr * rr) {
						long key = a.c.id < b.c.id ? ((long)a.c.id << 32) | (uint)b.c.id : ((long)b.c.id << 32) | (uint)a.c.id;
						next.Add(key);
						if (!touching.Contains(key)) {
							enter.Add(new Body[] { a, b });
						}
					}
				}
			}
			// Only entering is reported, so scripts never get the OnTriggerStay, OnTriggerExit or
			// matching collision messages that Unity sends.
			touching = next;
			foreach (Body[] p in enter) {
				Hit(p[0].c, p[1].c);
				Hit(p[1].c, p[0].c);
			}
		}

		// OnTriggerEnter(Collider) to the scripts that define it; OnCollisionEnter(Collision) only to those that don't.
		static void Hit(Collider self, Collider other) {
			if (self.destroyed || other.destroyed) {
				return;
			}
			foreach (Component c in self.gameObject.components.ToArray()) {
				if (!(c is MonoBehaviour) || !Live(c)) {
					continue;
				}
				EnsureStarted(c);
				MethodInfo m = Find(c.GetType(), "OnTriggerEnter", typeof(Collider));
				if (m != null) {
					Call(c, m, other);
				}
				else {
					m = Find(c.GetType(), "OnCollisionEnter", typeof(Collision));
					if (m != null) {
						Call(c, m, new Collision(other.gameObject));
					}
				}
			}
		}

		// Nearest collider the segment enters; a segment starting inside a collider does not hit that one.
		internal static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit, int mask) {
			hit = new RaycastHit();
			Vector3 d = end - start;
			float len = d.magnitude;
			if (len < 1e-6f) {
				return false;
			}
			Vector3 dir = d / len;
			float best = float.MaxValue;
			foreach (Body b in Bodies(mask)) {
				Vector3 m = start - b.p;
				float c = Vector3.Dot(m, m) - b.r * b.r;
				if (c <= 0) {
					continue;
				}
				float bb = Vector3.Dot(m, dir);
				float disc = bb * bb - c;
				if (bb > 0 || disc < 0) {
					continue;
				}
				float t = -bb - (float)Math.Sqrt(disc);
				if (t <= len && t < best) {
					best = t;
					hit.collider = b.c;
					hit.point = start + dir * t;
					hit.distance = t;
				}
			}
			return best < float.MaxValue;
		}
	}
}
