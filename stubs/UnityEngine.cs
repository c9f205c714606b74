// Stand-in for the Unity 4 engine (UnityEngine), which is not rebuilt here: the members that the
// game's scripts call, doing what their jobs rely on, and a small host side (Engine) through which
// the example and the tests build scenes, feed taps, keys, axes and frames and read what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public class Object {
	string _name;
	internal bool dead;
	public string name { get { return this is Component c ? c.gameObject.name : _name; } set { _name = value; } }
	static bool Gone(Object o) { return ReferenceEquals(o, null) || o.dead; }
	public static bool operator ==(Object a, Object b) { return Gone(a) ? Gone(b) : !Gone(b) && ReferenceEquals(a, b); }
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public static implicit operator bool(Object o) { return !Gone(o); }
	/// <summary>
	/// Takes effect at once here, running OnDisable and making the object compare equal to null
	/// before the call returns; Unity delays destruction until after the current update loop.
	/// </summary>
	public static void Destroy(Object o) { if (o is GameObject g) g.Kill(); else ((Component)o).Kill(); }
	public static Object Instantiate(Object o) { return ((GameObject)o).Copy(null); }
	public static Object Instantiate(Object o, Vector3 position, Quaternion rotation) {
		var g = ((GameObject)o).Copy(null);
		g.transform.localPosition = position;
		g.transform.localRotation = rotation;
		return g;
	}
}

public sealed class GameObject : Object {
	internal List<Component> comps = new List<Component>();
	public Transform transform { get; private set; }
	public string tag = "Untagged";
	public bool activeSelf { get; private set; } = true;
	public GameObject gameObject { get { return this; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

	public GameObject(string name) : this(name, true) { }
	internal GameObject(string name, bool inScene) {
		this.name = name;
		transform = new Transform();
		Attach(transform);
		if (inScene) Engine.objects.Add(this);
	}
	internal bool live { get { return !dead && activeSelf && (transform.parent == null || transform.parent.gameObject.live); } }
	IEnumerable<GameObject> Tree() { return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree())).ToList(); }

	public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(g => g.name == name); }
	public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.scene.Where(g => g.tag == tag).ToArray(); }

	public void SetActive(bool value) {
		var was = Tree().Where(g => g.live).ToList();
		activeSelf = value;
		foreach (var g in was) if (!g.live) g.Disable();
	}
	void Disable() {
		foreach (var s in comps.OfType<MonoBehaviour>().ToList()) { s.routines.Clear(); s.Call("OnDisable"); }
	}
	internal void Kill() {
		var all = Tree();
		foreach (var g in all.Where(g => g.live).ToList()) g.Disable();
		foreach (var g in all) {
			g.dead = true;
			g.comps.ForEach(c => c.dead = true);
			Engine.objects.Remove(g);
		}
		transform.parent = null;
	}
	internal GameObject Copy(Transform parent) {
		var g = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = activeSelf };
		g.transform.parent = parent;
		g.transform.localPosition = transform.localPosition;
		g.transform.localRotation = transform.localRotation;
		g.transform.localScale = transform.localScale;
		foreach (var c in comps.Where(c => !(c is Transform))) g.Attach(c.Clone());
		foreach (var c in transform.children.ToList()) c.gameObject.Copy(g.transform);
		if (g.live) foreach (var s in g.comps.OfType<MonoBehaviour>()) s.Call("Awake");
		return g;
	}

	internal void Attach(Component c) { c.gameObject = this; comps.Add(c); }
	public Component AddComponent(Type type) {
		Component c;
		try { Resources.constructing = true; c = (Component)Activator.CreateInstance(type); } finally { Resources.constructing = false; }
		Attach(c);
		if (live && c is MonoBehaviour s) s.Call("Awake");
		return c;
	}
	public Component AddComponent(string className) {
		return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
	}
	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
	public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
	public Component GetComponent(Type type) { return comps.FirstOrDefault(type.IsInstanceOfType); }
	public Component GetComponent(string type) { return comps.FirstOrDefault(c => c.GetType().Name == type); }

	public void SendMessage(string method, object value = null) {
		bool received = false;
		foreach (var s in comps.OfType<MonoBehaviour>().ToList()) received |= s.Call(method, value);
		// A message with no receiver throws here; Unity, which by default requires a receiver,
		// logs an error instead and carries on.
		if (!received) throw new MissingMethodException("SendMessage " + method + " has no receiver on " + name);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public AudioSource audio { get { return gameObject.audio; } }
	public Animation animation { get { return gameObject.animation; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	internal bool live { get { return !dead && gameObject.live; } }
	public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	public Component GetComponent(string type) { return gameObject.GetComponent(type); }
	public void SendMessage(string method, object value = null) { gameObject.SendMessage(method, value); }
	internal virtual Component Clone() { return (Component)MemberwiseClone(); }
	internal void Kill() {
		if (this is MonoBehaviour s && live) s.Call("OnDisable");
		dead = true;
		gameObject.comps.Remove(this);
	}
}

public class MonoBehaviour : Component {
	internal class Routine { public IEnumerator it; public string name; public double wake; public int frame; }
	internal bool started;
	internal List<Routine> routines = new List<Routine>();
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

	MethodInfo Method(string name) {
		var key = (GetType(), name);
		if (!methods.TryGetValue(key, out var m))
			methods[key] = m = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		return m;
	}
	object Invoke(MethodInfo m, object value) {
		return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
	}
	internal bool Call(string name, object value = null) {
		var m = Method(name);
		if (m != null) Invoke(m, value);
		return m != null;
	}
	internal override Component Clone() {
		var s = (MonoBehaviour)base.Clone();
		s.started = false;
		s.routines = new List<Routine>();
		return s;
	}

	public void StartCoroutine(IEnumerator routine) { Begin(routine, null); }
	public void StartCoroutine(string method) { Begin((IEnumerator)Invoke(Method(method), null), method); }
	public void StopCoroutine(string method) { routines.RemoveAll(r => r.name == method); }
	void Begin(IEnumerator it, string name) {
		var r = new Routine { it = it, name = name };
		if (Step(r)) routines.Add(r);
	}
	bool Step(Routine r) {
		if (!r.it.MoveNext()) return false;
		r.frame = Engine.frame;
		r.wake = r.it.Current is WaitForSeconds w ? Time.t + w.seconds - 1e-6 : 0;
		return true;
	}
	internal void RunRoutines() {
		foreach (var r in routines.ToList())
			if (live && routines.Contains(r) && r.frame < Engine.frame && Time.t >= r.wake && !Step(r)) routines.Remove(r);
	}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Transform : Component {
	Transform _parent;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Transform parent {
		get { return _parent; }
		set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
	}
	internal Transform root { get { return _parent == null ? this : _parent.root; } }
	public Quaternion rotation {
		get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
		set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
	}
	public Vector3 position {
		// Parent scale plays no part here: a child's position uses only its parents' positions and
		// rotations, unlike Unity, which also scales local offsets by the parents' scale.
		get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
		set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
	}
	public Transform GetChild(int index) { return children[index]; }
	public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
	public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	public void LookAt(Transform target) { LookAt(target.position); }
	public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
	internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }
	internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 up { get { return new Vector3(0, 1, 0); } }
	public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	internal Vector3 normalized { get { return new Vector3(N.Vector3.Normalize(n)); } }
	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.n); }
	public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.n * k); }
	public static Vector3 operator *(float k, Vector3 a) { return a * k; }
	public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a.n, b.n); }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }
	public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
}

public struct Quaternion {
	internal N.Quaternion q;
	internal Quaternion(N.Quaternion q) { this.q = q; }
	public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }
	// Unity turns about z, then x, then y: yaw, pitch and roll in System.Numerics' terms.
	public static Quaternion Euler(float x, float y, float z) {
		const float rad = MathF.PI / 180;
		return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad));
	}
	public static Quaternion Inverse(Quaternion a) { return new Quaternion(N.Quaternion.Inverse(a.q)); }
	public static Quaternion LookRotation(Vector3 forward) {
		var f = N.Vector3.Normalize(forward.n);
		var r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
		var u = N.Vector3.Cross(f, r);
		return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
	}
	public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
	public static Vector3 operator *(Quaternion a, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, a.q)); }
}

public struct Rect {
	public float x, y, width, height;
	public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
	public override string ToString() { return string.Format("({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
}

public struct Ray {
	public Vector3 origin, direction;
	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
}

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
	public float distance;
}

public class Collider : Component {
	public Vector3 center;
	public Vector3 size = new Vector3(1, 1, 1);
	public bool isTrigger;
	/// <summary>
	/// Every collider here is an axis-aligned box that ignores its object's rotation and scale,
	/// unlike a Unity BoxCollider, which turns and scales with its transform.
	/// </summary>
	internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
	internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
}
public class WheelCollider : Collider { }

public struct ContactPoint { public Collider thisCollider, otherCollider; }
public class Collision { public ContactPoint[] contacts; }

public static class Physics {
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static List<Collider> Colliders() { return Engine.scene.SelectMany(g => g.comps.OfType<Collider>()).ToList(); }

	public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
	public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) {
		hit = default(RaycastHit);
		var d = direction.normalized;
		foreach (var c in Colliders()) {
			Vector3 lo = c.min, hi = c.max;
			float near = 0, far = distance;
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				inside &= origin[i] >= lo[i] && origin[i] <= hi[i];
				float t1 = (lo[i] - origin[i]) / d[i], t2 = (hi[i] - origin[i]) / d[i];
				if (float.IsNaN(t1) || float.IsNaN(t2)) continue;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (inside || near > far || (hit.collider != null && near >= hit.distance)) continue;
			hit = new RaycastHit { collider = c, distance = near, point = origin + d * near };
		}
		return hit.collider != null;
	}

	static bool Overlap(Collider a, Collider b) {
		for (int i = 0; i < 3; i++) if (a.max[i] < b.min[i] || b.max[i] < a.min[i]) return false;
		return true;
	}
	static void Send(Collider c, string method, object value) {
		for (var t = c.transform; t != null; t = t.parent)
			foreach (var s in t.gameObject.comps.OfType<MonoBehaviour>().ToList()) if (s.live) s.Call(method, value);
	}
	static Collision Hit(Collider a, Collider b) { return new Collision { contacts = new[] { new ContactPoint { thisCollider = a, otherCollider = b } } }; }

	/// <summary>
	/// Contacts here need no Rigidbody, and triggers get only OnTriggerEnter; in Unity one of the
	/// pair needs a Rigidbody, and triggers also get OnTriggerStay and OnTriggerExit.
	/// </summary>
	internal static void Step() {
		var cs = Colliders();
		var now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < cs.Count; i++)
			for (int j = i + 1; j < cs.Count; j++) {
				Collider a = cs[i], b = cs[j];
				if (a.transform.root == b.transform.root || !Overlap(a, b)) continue;
				now.Add((a, b));
				bool enter = !touching.Contains((a, b));
				if (a.isTrigger || b.isTrigger) {
					if (enter) { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); }
				} else {
					string m = enter ? "OnCollisionEnter" : "OnCollisionStay";
					Send(a, m, Hit(a, b));
					Send(b, m, Hit(b, a));
				}
			}
		foreach (var (a, b) in touching)
			if (!now.Contains((a, b)) && !a.isTrigger && !b.isTrigger) { Send(a, "OnCollisionExit", Hit(a, b)); Send(b, "OnCollisionExit", Hit(b, a)); }
		touching = now;
	}
}

/// <summary>
/// Nothing is simulated here: no body falls or is pushed, whereas Unity moves a Rigidbody under
/// gravity and collisions.
/// </summary>
public class Rigidbody : Component { public Vector3 centerOfMass; }
public class AudioClip : Object { }
public class AudioSource : Component {
	/// <summary>
	/// Playing does nothing here; Unity plays the clip.
	/// </summary>
	public void Play() { }
	public void Stop() { }
	public void PlayOneShot(AudioClip clip) { }
}
public class AnimationState { public float speed = 1; }
public class Animation : Component {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
	public AnimationState this[string clip] { get { if (!states.ContainsKey(clip)) states[clip] = new AnimationState(); return states[clip]; } }
	/// <summary>
	/// Does nothing here, unlike Unity, which starts the animation.
	/// </summary>
	public void Play() { }
	public void Play(string clip) { }
}
public class TextMesh : Component { public string text; }
public class GUITexture : Component { public Texture2D texture; }
public class Texture2D : Object {
	public int width, height;
	public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public class Camera : Component {
	public static Camera main { get { return Engine.scene.Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }
	// A perspective camera with a 60 degree vertical view: a screen point at depth z along the view.
	Vector3 View(Vector3 p, float z) {
		float t = MathF.Tan(MathF.PI / 6);
		var local = new Vector3((p.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height * z, (p.y / Screen.height * 2 - 1) * t * z, z);
		return transform.position + transform.rotation * local;
	}
	public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, View(p, 1) - transform.position); }
	public Vector3 ScreenToWorldPoint(Vector3 p) { return View(p, p.z); }
}

public enum ScreenOrientation { Portrait, LandscapeLeft }
public static class Screen {
	/// <summary>
	/// The screen here is always 800 by 480; Unity reports the real display or window size.
	/// </summary>
	public static int width { get { return 800; } }
	public static int height { get { return 480; } }
	public static ScreenOrientation orientation { get; set; }
}

public static class Time {
	internal static double t, sinceLoad;
	public static float timeScale = 1;
	public static float time { get { return (float)t; } }
	public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	public static float deltaTime { get; private set; }
	/// <summary>
	/// Each frame here lasts exactly timeScale/60 seconds, so 60 frames make one second; Unity
	/// measures the real time between frames.
	/// </summary>
	internal static void Tick() { deltaTime = timeScale / 60; t += deltaTime; sinceLoad += deltaTime; }
}

public enum KeyCode { Escape }
public static class Input {
	internal static bool down, held;
	internal static KeyCode? key;
	internal static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 mousePosition { get; internal set; }
	public static bool GetKeyDown(KeyCode k) { return key == k; }
	public static bool GetMouseButtonDown(int button) { return down; }
	/// <summary>
	/// The button number is ignored, so every button reads as the one tapped; Unity tells them
	/// apart.
	/// </summary>
	public static bool GetMouseButton(int button) { return down || held; }
	/// <summary>
	/// Returns the value last set, at once; Unity eases keyboard axes toward their target over
	/// time.
	/// </summary>
	public static float GetAxis(string name) { return axes.TryGetValue(name, out var v) ? v : 0; }
}

public static class PlayerPrefs {
	static Dictionary<string, object> values = new Dictionary<string, object>();
	static T Get<T>(string key, T value) { return values.TryGetValue(key, out var v) && v is T t ? t : value; }
	public static int GetInt(string key, int value = 0) { return Get(key, value); }
	public static float GetFloat(string key, float value = 0) { return Get(key, value); }
	public static string GetString(string key, string value = "") { return Get(key, value); }
	public static void SetInt(string key, int value) { values[key] = value; }
	public static void SetFloat(string key, float value) { values[key] = value; }
	public static void SetString(string key, string value) { values[key] = value; }
	/// <summary>
	/// Prefs here live only in memory and are lost when the process ends; Unity writes them to
	/// storage.
	/// </summary>
	public static void Save() { }
	public static void DeleteAll() { values.Clear(); }
}

public static class Resources {
	// The art and sounds are not in the files: each load is a blank placeholder named after its path.
	public static Object Load(string path) { return new GameObject(path, false); }
	// As in the engine, a component's constructor may not load resources.
	internal static bool constructing;
	/// <summary>
	/// Any path gives an object here, made to the requested type; Unity returns null when no asset
	/// exists at that path.
	/// </summary>
	public static Object Load(string path, Type type) {
		if (constructing) throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor");
		Object o = type == typeof(GUISkin) ? new GUISkin() : type == typeof(AudioClip) ? new AudioClip() : type == typeof(Texture2D) ? new Texture2D(64, 64) : Load(path);
		o.name = path;
		return o;
	}
}

public enum RuntimePlatform { Android }
public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
public static class Application {
	public static int loadedLevel { get; internal set; }
	/// <summary>
	/// Always Android here, whatever the host; Unity reports the platform it runs on.
	/// </summary>
	public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	public static NetworkReachability internetReachability {
		get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
	}
	public static void LoadLevel(int index) { Engine.pending = index; }
	public static void LoadLevel(string name) { Engine.pending = name; }
}

public enum FontStyle { Normal, Bold }
public class GUIStyleState { public Texture2D background = new Texture2D(64, 64); }
public class GUIStyle {
	public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState();
	public int fontSize;
	public FontStyle fontStyle;
}
public class GUISkin : Object { public GUIStyle button = new GUIStyle(), label = new GUIStyle(); }

public static class GUI {
	public static GUISkin skin;
	/// <summary>
	/// Stored but never read here: OnGUI runs in scene order, whereas in Unity a script's GUI drawn
	/// with a lower depth appears on top.
	/// </summary>
	public static int depth;
	public static bool enabled = true;
	internal static bool tapTaken;
	static void Note(string what, string name, Rect rect) { Engine.drawing.Add(new Drawn { what = what, name = name, rect = rect }); }
	public static bool Button(Rect rect, string text) {
		Note("button", skin?.name + (text.Trim() == "" ? "" : " " + text), rect);
		// A click registers here on the frame of the tap, and only the first button under it in
		// that frame takes it; Unity's Button returns true when the press is released over the
		// button.
		if (!enabled || tapTaken || !Input.down || !rect.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) return false;
		return tapTaken = true;
	}
	public static void Label(Rect rect, string text) { Note("label", text, rect); }
	public static void DrawTexture(Rect rect, Texture2D texture) { Note("texture", texture?.name, rect); }
	public static void DrawTextureWithTexCoords(Rect rect, Texture2D texture, Rect texCoords) { DrawTexture(rect, texture); }
}

public static class Mathf {
	public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
}
public static class Random {
	static System.Random random = new System.Random();
	public static int Range(int min, int max) { return random.Next(min, max); }
}
public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
	public static void DrawLine(Vector3 from, Vector3 to) { }
}
/// <summary>
/// Does nothing here; Unity vibrates the device.
/// </summary>
public static class Handheld { public static void Vibrate() { } }

// What one frame's OnGUI drew: a button (its skin), a label (its text) or a texture (its name).
public class Drawn {
	public string what, name;
	public Rect rect;
	public override string ToString() { return what + " \"" + name + "\" " + rect; }
}

// The host's side: what the engine does around the scripts. No script calls it.
public static class Engine {
	internal static List<GameObject> objects = new List<GameObject>();
	static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
	static Dictionary<string, int> names = new Dictionary<string, int>();
	internal static object pending;
	internal static int frame;
	internal static List<Drawn> drawing = new List<Drawn>();
	public static List<Drawn> drawn = new List<Drawn>();
	public static IEnumerable<GameObject> scene { get { return objects.Where(g => g.live).ToList(); } }

	public static void Register(int index, string name, Action build) {
		scenes[index] = build;
		if (name != null) names[name] = index;
	}
	public static void Load(object level) { pending = level; LoadPending(); }
	static void LoadPending() {
		var level = pending;
		pending = null;
		foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) g.Kill();
		Application.loadedLevel = level is string name ? names[name] : (int)level;
		Time.sinceLoad = 0;
		scenes[Application.loadedLevel]();
	}

	static void Each(string method) {
		foreach (var s in scene.SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList()) {
			if (!s.live) continue;
			if (!s.started) { s.started = true; s.Call("Start"); }
			if (method == "OnGUI") { GUI.enabled = true; GUI.skin = null; }
			if (method == "Coroutines") s.RunRoutines(); else if (method != null) s.Call(method);
		}
	}
	public static void Frame() {
		frame++;
		Time.Tick();
		Each(null);
		Each("FixedUpdate");
		Physics.Step();
		Each("Update");
		Each("Coroutines");
		Each("LateUpdate");
		drawing = new List<Drawn>();
		GUI.tapTaken = false;
		Each("OnGUI");
		drawn = drawing;
		Input.down = false;
		Input.key = null;
		if (pending != null) LoadPending();
	}
	public static void Run(float seconds) { for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Frame(); }
	// A tap at a point of the screen, origin at the top left, for one frame; hold keeps it pressed.
	public static void Tap(float x, float y, bool hold = false) {
		Input.down = !Input.held;
		Input.held = hold;
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Frame();
	}
	public static void Press(KeyCode key) { Input.key = key; Frame(); }
	public static void Axis(string name, float value) { Input.axes[name] = value; }
	public static void Reset() {
		foreach (var g in objects.ToList()) g.Kill();
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Input.held = false;
		Time.t = Time.sinceLoad = 0;
		Time.timeScale = 1;
	}
}
}
