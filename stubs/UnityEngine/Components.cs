// Stand-in of the Unity engine for this project: the remaining components the scripts use. There is
// no rendering; these only hold the values that the scripts set and read.
using System;

namespace UnityEngine {

	public class Camera : Behaviour {
		public Color backgroundColor = Color.black;
		public float orthographicSize = 10f;
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial = new Material();
		Material own;

		/// <summary>
		/// This renderer's own copy of its shared material, made at the first use.
		/// </summary>
		public Material material {
			get {
				if (own == null) own = new Material { color = sharedMaterial.color };
				return own;
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class TrailRenderer : Renderer {
	}

	public class Sprite : Object {
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class ParticleSystem : Component {
		public Color startColor = Color.white;
	}

	/// <summary>
	/// A circle of the given radius times the object's scale.
	/// </summary>
	public class Collider2D : Behaviour {
		public float radius = 0.5f;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
