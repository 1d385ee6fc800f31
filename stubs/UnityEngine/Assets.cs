// Stand-in for Unity's engine (UnityEngine): assets (Texture2D with pixels, Sprite, Material, Font), Resources loaded
// from the Resources folder next to the assembly, renderers, Camera, ParticleSystem.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { Resize(width, height); }
		public bool Resize(int w, int h) { width = w; height = h; pixels = new Color[w * h]; return true; }
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length)); }
		public Color GetPixel(int x, int y) { return pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		/// <summary>
		/// Apply does nothing in this stub, whereas Unity uploads the changed pixels to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class Sprite : Object { }
	public class Font : Object { }
	/// <summary>
	/// Find always returns a new shader with the asked name, unlike Unity, which gives null for a
	/// shader it cannot find.
	/// </summary>
	public class Shader : Object { public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; } }
	public class Material : Object
	{
		public Texture mainTexture;
		public Material(Material source) { name = source.name; mainTexture = source.mainTexture; }
		/// <summary>
		/// The shader argument is ignored here, while Unity builds the material from it.
		/// </summary>
		public Material(Shader shader) { }
		internal Material() { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Any camera found counts as main here, whereas Unity takes the first enabled camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
	}

	public class ParticleSystem : Component
	{
		public int maxParticles = 1000;
		public float emissionRate = 10;
	}

	// Files under Resources/ next to the assembly, by path without extension (case ignored):
	// .json = a ScriptableObject naming its class in "$class"; .png = Texture2D or Sprite; .mat = Material;
	// .font = Font. The same asset object is returned for the same path and type.
	public static class Resources
	{
		internal static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static readonly string[] order = { ".json", ".png", ".mat", ".font" };

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			string key = path.ToLowerInvariant() + "|" + type.FullName;
			Object o;
			if (cache.TryGetValue(key, out o)) return o;
			foreach (string file in Find(path))
			{
				o = Make(file, type);
				if (o != null) { o.name = Path.GetFileNameWithoutExtension(file); break; }
			}
			return cache[key] = o;
		}

		/// <summary>
		/// Nothing is unloaded in this stub; the operation comes back already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }

		static IEnumerable<string> Find(string path)
		{
			string[] parts = path.Split('/');
			IEnumerable<string> dirs = new[] { Path.Combine(AppContext.BaseDirectory, "Resources") };
			for (int i = 0; i < parts.Length - 1; i++)
				dirs = Match(dirs.Where(Directory.Exists).SelectMany(Directory.GetDirectories), parts[i], Path.GetFileName);
			return Match(dirs.Where(Directory.Exists).SelectMany(Directory.GetFiles), parts[parts.Length - 1], Path.GetFileNameWithoutExtension)
				.Where(f => Array.IndexOf(order, Path.GetExtension(f).ToLowerInvariant()) >= 0)
				.OrderBy(f => Array.IndexOf(order, Path.GetExtension(f).ToLowerInvariant())).ToList();
		}
		// Names matching regardless of case, the exact ones first.
		static IEnumerable<string> Match(IEnumerable<string> paths, string name, Func<string, string> part)
		{
			return paths.Where(p => part(p).Equals(name, StringComparison.OrdinalIgnoreCase)).OrderBy(p => part(p) == name ? 0 : 1).ToList();
		}

		static Object Make(string file, Type type)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".json":
					string text = File.ReadAllText(file);
					string cls = (string)Newtonsoft.Json.Linq.JObject.Parse(text)["$class"];
					Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(cls)).FirstOrDefault(x => x != null);
					if (t == null || !type.IsAssignableFrom(t)) return null;
					ScriptableObject so = ScriptableObject.CreateInstance(t);
					JsonConvert.PopulateObject(text, so);
					return so;
				case ".png":
					// The sprite made here holds no texture, unlike the sprite Unity loads from
					// the image.
					if (type == typeof(Sprite)) return new Sprite();
					if (!type.IsAssignableFrom(typeof(Texture2D))) return null;
					byte[] b = File.ReadAllBytes(file);
					return new Texture2D(b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19], b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23]);
				case ".mat": return type.IsAssignableFrom(typeof(Material)) ? new Material() : null;
				default: return type.IsAssignableFrom(typeof(Font)) ? new Font() : null;
			}
		}
	}

	public static class PlayerPrefs
	{
		class Data { public Dictionary<string, int> ints = new Dictionary<string, int>(); public Dictionary<string, float> floats = new Dictionary<string, float>(); public Dictionary<string, string> strings = new Dictionary<string, string>(); }
		static Data data = new Data();
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Load() { data = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Data>(File.ReadAllText(FilePath)) : new Data(); }
		public static void Save() { if (Application.persistentDataPath != null) File.WriteAllText(FilePath, JsonConvert.SerializeObject(data)); }

		/// <summary>
		/// Each setter writes the whole file at once, whereas Unity writes preferences to disk on
		/// Save or quit.
		/// </summary>
		public static void SetInt(string key, int value) { Remove(key); data.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Remove(key); data.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Remove(key); data.strings[key] = value; Save(); }
		public static int GetInt(string key, int defaultValue = 0) { int v; return data.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { float v; return data.floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { string v; return data.strings.TryGetValue(key, out v) ? v : defaultValue; }
		public static bool HasKey(string key) { return data.ints.ContainsKey(key) || data.floats.ContainsKey(key) || data.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Remove(key); Save(); }
		static void Remove(string key) { data.ints.Remove(key); data.floats.Remove(key); data.strings.Remove(key); }
	}
}
