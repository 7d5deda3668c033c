// Stand-in for the Unity engine's built-in components and assets: Renderer, GUIText, GUITexture, TextMesh, Camera, Light,
// AudioSource, colliders, Material, Texture2D, AudioClip (headless, for running the game's scripts here)
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Texture mainTexture;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material() { name = "Material"; }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
			mainTexture = source.mainTexture;
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
			colors = new Dictionary<string, Color>(source.colors);
		}
		public void SetTexture(string property, Texture texture) { if (property == "_MainTex") mainTexture = texture; else textures[property] = texture; }
		public void SetColor(string property, Color c) { if (property == "_Color") color = c; else colors[property] = c; }
		public Color GetColor(string property) { Color c; return property == "_Color" ? color : colors.TryGetValue(property, out c) ? c : Color.clear; }
		public void SetFloat(string property, float value) { floats[property] = value; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		/// <summary>
		/// Only the size is kept here. No pixel data is allocated, unlike a Unity Texture2D, which
		/// holds pixels of that size.
		/// </summary>
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material mat;
		[NoClone] bool ownMaterial;
		// Reading gives this renderer its own copy, once.
		public Material material
		{
			get
			{
				if (!ownMaterial && mat)
				{
					mat = new Material(mat);
					ownMaterial = true;
				}
				return mat;
			}
			set { mat = value; ownMaterial = false; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text = "";
		internal Material mat;
		[NoClone] bool ownMaterial;
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					mat = mat ? new Material(mat) : new Material { name = "Font Material" };
					ownMaterial = true;
				}
				return mat;
			}
			set { mat = value; ownMaterial = false; }
		}
		internal Color ShownColor { get { return mat ? mat.color : Color.white; } }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public bool orthographic;
		public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);
		public float fieldOfView = 60;
		// Unity 3 had both names for the same value.
		public float fov { get { return fieldOfView; } set { fieldOfView = value; } }
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only writes the clip's name to the log. No sound plays and volumeScale is ignored,
		/// unlike Unity, where PlayOneShot plays the clip at that volume.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Log(clip); }
		static void Log(AudioClip clip) { Debug.Write("Sound: " + (clip ? clip.name : "none")); }
	}
}
