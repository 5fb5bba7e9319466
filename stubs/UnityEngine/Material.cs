// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Shader settings, kept in dictionaries by property name; nothing is drawn.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		/// <summary>The renderer whose own copy this is (see Renderer.material); null for a shared material.</summary>
		internal Renderer instanceOwner;

		public Material() { }

		/// <summary>A copy of source with its own property values.</summary>
		public Material(Material source)
		{
			name = source.name;
			textures = new Dictionary<string, Texture>(source.textures);
			floats = new Dictionary<string, float>(source.floats);
			colors = new Dictionary<string, Color>(source.colors);
		}

		/// <summary>The "_Color" property; white until set.</summary>
		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetTexture(string name, Texture value) { textures[name] = value; }
		public Texture GetTexture(string name) { Texture t; return textures.TryGetValue(name, out t) ? t : null; }
		public void SetFloat(string name, float value) { floats[name] = value; }
		public float GetFloat(string name) { float f; return floats.TryGetValue(name, out f) ? f : 0f; }
		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { Color c; return colors.TryGetValue(name, out c) ? c : Color.white; }
	}
}
