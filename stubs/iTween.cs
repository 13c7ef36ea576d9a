// A small working replacement of the iTween library, not the library: MoveTo and RotateTo, linear, as a component
// on the target that waits its delay, then goes from where the object is to the target in game time, and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear }

	bool rotate, running;
	Hashtable args;
	float delay, time, elapsed;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		Launch(target, false, args);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, true, args);
	}

	static void Launch(GameObject target, bool rotate, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.args = args;
		tween.delay = Number(args, "delay");
		tween.time = Number(args, "time");
	}

	static float Number(Hashtable args, string key) {
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : 0;
	}

	bool isLocal { get { return args.ContainsKey("isLocal") && (bool)args["isLocal"]; } }

	Vector3 value {
		get {
			if (rotate) return isLocal ? transform.localEulerAngles : transform.eulerAngles;
			return isLocal ? transform.localPosition : transform.position;
		}
		set {
			if (rotate && isLocal) transform.localEulerAngles = value;
			else if (rotate) transform.eulerAngles = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Update() {
		if (!running) {
			delay -= Time.deltaTime;
			if (delay > 0) return;
			// A tween that starts ends a running one of the same kind on this object.
			foreach (iTween other in gameObject.GetComponents<iTween>()) {
				if (other.running && other.rotate == rotate) {
					other.enabled = false;
					Destroy(other);
				}
			}
			running = true;
			from = value;
			to = args.ContainsKey("z") ? new Vector3(from.x, from.y, Number(args, "z")) : (Vector3)args[rotate ? "rotation" : "position"];
		}
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		value = from + (to - from) * t;
		if (t >= 1) {
			enabled = false;
			Destroy(this);
		}
	}
}
