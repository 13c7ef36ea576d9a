// Stand-in of the Unity engine's player loop, not the engine: the start registers the scenes' builders and
// runs frames of a fixed step; each frame sends the messages, runs coroutines and meets triggers, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float step = 1f / 30;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static bool building;
		static readonly Dictionary<int, KeyValuePair<string, Action>> levels = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<KeyValuePair<Collider, Collider>> contacts = new HashSet<KeyValuePair<Collider, Collider>>();
		static double ticks, levelTicks;
		static int frame;
		internal static int pendingLevel = -1;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double until;
			public int frame;
		}

		public static void Register(int index, string name, Action build) {
			levels[index] = new KeyValuePair<string, Action>(name, build);
		}

		public static void Load(int index) {
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray()) {
				Transform root = go.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Remove(go);
			}
			Application.loadedLevelName = levels[index].Key;
			levelTicks = ticks;
			Time.timeSinceLevelLoad = 0;
			int before = objects.Count;
			building = true;
			levels[index].Value();
			building = false;
			foreach (GameObject go in objects.GetRange(before, objects.Count - before)) Awaken(go);
		}

		// Takes a built object and its children out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Frame() {
			frame++;
			Time.deltaTime = step * Time.timeScale;
			ticks += Time.timeScale;
			Time.time = (float)(ticks / 30);
			Time.timeSinceLevelLoad = (float)((ticks - levelTicks) / 30);
			List<Behaviour> live = Behaviours();
			foreach (Behaviour b in live) {
				if (!b.started && b.enabled) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (Behaviour b in live) if (b.started && b.enabled) Send(b, "Update");
			Triggers();
			foreach (Routine r in routines.ToArray()) {
				if (!r.owner || !r.owner.gameObject) routines.Remove(r);
				else if (r.frame < frame && ticks / 30 >= r.until) {
					routines.Remove(r);
					Step(r);
				}
			}
			GUI.labels.Clear();
			foreach (Behaviour b in Behaviours()) if (b.started && b.enabled) Send(b, "OnGUI");
			foreach (Object obj in doomed.ToArray()) {
				Component component = obj as Component;
				if (component != null) {
					component.gameObject.components.Remove(component);
					component.destroyed = true;
				} else {
					Remove((GameObject)obj);
				}
			}
			doomed.Clear();
			Input.touches = new Touch[0];
			Input.key = KeyCode.None;
			if (pendingLevel >= 0) Load(pendingLevel);
		}

		static void Remove(GameObject go) {
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
			go.transform.Attach(null);
			go.destroyed = true;
			objects.Remove(go);
		}

		static List<Behaviour> Behaviours() {
			return objects.SelectMany(go => go.components.OfType<Behaviour>()).ToList();
		}

		internal static List<Collider> Colliders() {
			return objects.Select(go => go.GetComponent<Collider>()).Where(c => c != null).ToList();
		}

		// A message is a method found by name, public or not; an exception from it is printed and the frame goes on.
		internal static void Send(Component target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try {
				method.Invoke(target, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		internal static void Awaken(GameObject go) {
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Send(b, "Awake");
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		internal static GameObject Clone(GameObject original, Transform parent) {
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			foreach (Component c in original.components) {
				Component d = c is Transform ? copy.transform : copy.AddComponent(c.GetType());
				// Public instance fields are copied as they stand, so a field that points into the
				// original's hierarchy still points there in the copy; Unity's Instantiate
				// redirects such references to the matching copied objects.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) f.SetValue(d, f.GetValue(c));
			}
			copy.transform.Attach(parent);
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
			if (parent == null) copy.name += "(Clone)";
			return copy;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Step(new Routine { owner = owner, routine = routine });
			return new Coroutine();
		}

		static void Step(Routine r) {
			try {
				if (!r.routine.MoveNext()) return;
			} catch (Exception e) {
				Console.Error.WriteLine(e);
				return;
			}
			WaitForSeconds wait = r.routine.Current as WaitForSeconds;
			r.until = wait == null ? 0 : ticks / 30 + wait.seconds;
			r.frame = frame;
			routines.Add(r);
		}

		// Pairs of colliders, one at least a trigger, whose boxes overlap: Enter when the overlap begins, Exit when it ends.
		static void Triggers() {
			List<Collider> colliders = Colliders();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					// A pair here needs only one trigger to get messages; Unity also requires a
					// Rigidbody on at least one of the two objects.
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && colliders[i].Overlaps(colliders[j])) now.Add(new KeyValuePair<Collider, Collider>(colliders[i], colliders[j]));
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in now.Except(contacts)) Meet(pair, "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> pair in contacts.Except(now)) {
				if (pair.Key.gameObject && pair.Value.gameObject) Meet(pair, "OnTriggerExit");
			}
			contacts = now;
		}

		static void Meet(KeyValuePair<Collider, Collider> pair, string message) {
			foreach (MonoBehaviour b in pair.Key.gameObject.GetComponents<MonoBehaviour>()) Send(b, message, pair.Value);
			foreach (MonoBehaviour b in pair.Value.gameObject.GetComponents<MonoBehaviour>()) Send(b, message, pair.Key);
		}
	}
}
