// Stand-in for the engine's rendering and animation side: Renderer, SpriteRenderer, Material,
// Texture, Texture2D, Sprite, Camera, Animator, Animation, AnimationState, CanvasGroup, GUIText
// and Gizmos. Nothing is drawn; each keeps the values the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		Material m_Material;

		public Material material { get { return m_Material ?? (m_Material = new Material("Sprites/Default")); } }
	}

	public class SpriteRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();

		public Material(string shader) { }

		public Color color { get; set; } = Color.white;

		public void SetTexture(string name, Texture value) { m_Textures[name] = value; }
		public Texture GetTexture(string name) { return m_Textures.GetValueOrDefault(name); }
		public void SetTextureScale(string name, Vector2 value) { m_Scales[name] = value; }
		public Vector2 GetTextureScale(string name) { return m_Scales.GetValueOrDefault(name, new Vector2(1, 1)); }
		public void SetTextureOffset(string name, Vector2 value) { m_Offsets[name] = value; }
		public Vector2 GetTextureOffset(string name) { return m_Offsets.GetValueOrDefault(name); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineLoop.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null && go.GetComponent<Camera>().enabled)
						return go.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>
		/// Always null here; in Unity it holds the camera being rendered during rendering
		/// callbacks.
		/// </summary>
		public static Camera current { get { return null; } }

		/// <summary>
		/// Every camera is treated as orthographic and unturned here; in Unity the result also
		/// depends on the camera's rotation and on perspective projection, which is the default.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(d.x / (2 * orthographicSize * aspect) + 0.5f, d.y / (2 * orthographicSize) + 0.5f, d.z);
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> m_Parameters = new Dictionary<string, float>();

		public void SetFloat(string name, float value) { m_Parameters[name] = value; }
		public float GetFloat(string name) { return m_Parameters.GetValueOrDefault(name); }
		public void SetBool(string name, bool value) { m_Parameters[name] = value ? 1 : 0; }
		public bool GetBool(string name) { return m_Parameters.GetValueOrDefault(name) != 0; }
		/// <summary>A trigger stays set, and GetBool reads it, as nothing here consumes it.</summary>
		public void SetTrigger(string name) { m_Parameters[name] = 1; }
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float time;
		public float length = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		string m_Playing;

		public AnimationState this[string name]
		{
			// An unknown name gets a new state here, while Unity's Animation indexer returns null
			// for a clip it lacks.
			get { return m_States.TryGetValue(name, out AnimationState s) ? s : m_States[name] = new AnimationState(); }
		}

		public void CrossFade(string animation, float fadeLength) { m_Playing = animation; }
		public bool IsPlaying(string name) { return m_Playing == name; }
	}

	public class CanvasGroup : Behaviour
	{
		public bool interactable = true;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
