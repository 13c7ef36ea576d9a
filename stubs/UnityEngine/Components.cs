// Stand-in of the Unity engine, not the engine: components that hold what would be drawn (nothing is
// rendered), and plain boxes for the colliders, the camera's rays and the ray casts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() {
		}

		public Material(Material source) {
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public Color color {
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Color GetColor(string propertyName) {
			Color c;
			return colors.TryGetValue(propertyName, out c) ? c : Color.white;
		}

		public void SetColor(string propertyName, Color c) {
			colors[propertyName] = c;
		}

		public Vector2 GetTextureOffset(string propertyName) {
			Vector2 offset;
			return offsets.TryGetValue(propertyName, out offset) ? offset : new Vector2(0, 0);
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) {
			offsets[propertyName] = offset;
		}
	}

	// material and materials are copies of the shared materials, made for this renderer on first access.
	public class Renderer : Component {
		public Material[] sharedMaterials = new Material[0];
		Material[] own;

		public Material[] materials {
			get { return own ?? (own = sharedMaterials.Select(m => new Material(m)).ToArray()); }
		}

		public Material material { get { return materials[0]; } }
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
		public float startSize = 1, emissionRate, startSpeed, startLifetime = 1;
	}

	// A box at the object's world position: BoxCollider.size, 1 by default, times the object's localScale.
	public class Collider : Component {
		public bool isTrigger;

		internal Vector3 half {
			get {
				BoxCollider box = this as BoxCollider;
				Vector3 size = box == null ? Vector3.one : box.size, scale = transform.localScale;
				return new Vector3(Math.Abs(size.x * scale.x) / 2, Math.Abs(size.y * scale.y) / 2, Math.Abs(size.z * scale.z) / 2);
			}
		}

		internal bool Holds(float x, float y) {
			Vector3 p = transform.position, h = half;
			return Math.Abs(x - p.x) <= h.x && Math.Abs(y - p.y) <= h.y;
		}

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position, ha = half, hb = other.half;
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y && Math.Abs(a.z - b.z) < ha.z + hb.z;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	// A screen pixel (x, y) looks along +z at world (x, y).
	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject go = Engine.objects.Find(o => o.tag == "MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(position, new Vector3(0, 0, 1));
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The ray hits the nearest collider, lowest z first, whose box holds its x and y.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			Collider hit = Engine.Colliders().Where(c => c.Holds(ray.origin.x, ray.origin.y)).OrderBy(c => c.transform.position.z).FirstOrDefault();
			hitInfo = new RaycastHit { transform = hit == null ? null : hit.transform };
			return hit != null;
		}
	}

	public class GUIStyle {
	}

	// Records what the last OnGUI pass drew, for the start to show.
	public static class GUI {
		public static readonly List<string> labels = new List<string>();

		public static void Label(Rect position, string text, GUIStyle style) {
			labels.Add(text);
		}
	}
}
