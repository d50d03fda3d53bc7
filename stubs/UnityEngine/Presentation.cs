// Stand-in for the Unity engine, not the engine: renderers, art, sound, animation and GUI are
// not rebuilt. They keep what the scripts set, so that the host's show and tests can see it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A blank placeholder with a name.</summary>
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class AnimationCurve { }

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
		internal Material Copy() { var m = new Material { name = name, color = color }; foreach (var p in offsets) m.offsets[p.Key] = p.Value; return m; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material { name = "Default" };
		[System.NonSerialized] bool own;
		/// <summary>This renderer's own material, copied from the shared one on first use.</summary>
		public Material material
		{
			get { if (!own) { sharedMaterial = sharedMaterial.Copy(); own = true; } return sharedMaterial; }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public int plays;
		public void Play() => plays++;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;
		public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0) };

		/// <summary>Blends the two keys around t.</summary>
		public Color Evaluate(float t)
		{
			var keys = colorKeys.OrderBy(k => k.time).ToArray();
			if (t <= keys[0].time) return keys[0].color;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time)
					return Color.Lerp(keys[i - 1].color, keys[i].color, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
			return keys[keys.Length - 1].color;
		}
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
	}

	public class GUISkin
	{
		readonly GUIStyle label = new GUIStyle();
		public GUIStyle GetStyle(string name) => label;
	}

	/// <summary>Labels drawn in OnGUI are kept for the host's show.</summary>
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static void Label(Rect position, string text) => Engine.labels.Add(text ?? "");
		public static void Label(Rect position, Texture image) => Engine.labels.Add("[" + (image == null ? "" : image.name) + "]");
	}
}
