// Stand-in of the Unity engine, not the engine: objects, components and the transform hierarchy, plain.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) {
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static Object Instantiate(Object original) {
			// Only a GameObject can be copied here, and a component passed in fails the cast;
			// Unity copies the component's GameObject and returns the matching component.
			GameObject copy = Engine.Clone((GameObject)original, null);
			Engine.Awaken(copy);
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = Engine.Clone((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.eulerAngles = rotation.eulerAngles;
			Engine.Awaken(copy);
			return copy;
		}

		public static void Destroy(Object obj) {
			Engine.doomed.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(go => go.tag == tag).ToArray();
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component {
			Component added = AddComponent(typeof(T));
			if (!Engine.building && Engine.objects.Contains(this)) Engine.Send(added, "Awake");
			return (T)added;
		}

		internal Component AddComponent(Type type) {
			Component added = (Component)Activator.CreateInstance(type);
			added.gameObject = this;
			components.Add(added);
			return added;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			return Engine.StartCoroutine(this, routine);
		}
	}

	// World position and angles are the parent's plus the local ones: no rotation or scale is applied.
	public class Transform : Component {
		public Vector3 localPosition, localEulerAngles, localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position, keptAngles = eulerAngles;
				Attach(value);
				position = keptPosition;
				eulerAngles = keptAngles;
			}
		}

		internal void Attach(Transform newParent) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		public Transform Find(string name) {
			// Only a direct child whose name matches exactly is found; Unity's Transform.Find also
			// takes a path such as "a/b".
			return children.Find(child => child.gameObject.name == name);
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Translate(Vector3 translation) {
			localPosition += translation;
		}
	}
}
