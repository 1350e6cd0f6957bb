// Stand-in for Unity's renderers, materials, shaders, textures, meshes, lights and text meshes: data holders; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextureWrapMode { Clamp = 1 }
	public enum RenderTextureFormat { ARGB32 = 0 }

	public class Shader : Object
	{
		/// <summary>
		/// Always a new shader here, even for an unknown name; Unity's Shader.Find gives null.
		/// </summary>
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		Dictionary<string, object> mProps = new Dictionary<string, object>();
		int mQueue = 2000;
		public Material(Shader shader) { this.shader = shader; mName = shader == null ? "" : shader.name; }
		internal override Object CloneAsset()
		{
			Material m = (Material)base.CloneAsset();
			m.mProps = new Dictionary<string, object>(mProps);
			return m;
		}

		public Shader shader { get; set; }
		public int renderQueue { get { return mQueue; } set { mQueue = value; } }
		public int passCount { get { return 1; } }
		public bool SetPass(int pass) { return true; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		// a material of the missing art has a blank texture
		public Texture mainTexture
		{
			get { if (GetTexture("_MainTex") == null) SetTexture("_MainTex", new Texture2D(64, 64)); return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}
		public Vector2 mainTextureOffset { get { return Get("_MainTex_Offset", Vector2.zero); } set { mProps["_MainTex_Offset"] = value; } }
		T Get<T>(string key, T def) { object v; return mProps.TryGetValue(key, out v) && v is T ? (T)v : def; }
		public void SetFloat(string name, float value) { mProps[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetColor(string name, Color value) { mProps[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetTexture(string name, Texture value) { mProps[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color[] mPixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		internal override Object CloneAsset() { Texture2D t = (Texture2D)base.CloneAsset(); if (mPixels != null) t.mPixels = (Color[])mPixels.Clone(); return t; }
		public void SetPixel(int x, int y, Color c)
		{
			if (x < 0 || y < 0 || x >= width || y >= height) return;
			if (mPixels == null) mPixels = new Color[width * height];
			mPixels[y * width + x] = c;
		}
		public void Apply() { }
		// PNG: the size comes from the IHDR chunk; other data keeps the current size
		public bool LoadImage(byte[] data)
		{
			// Only a PNG header is read: Unity's LoadImage also decodes JPEG and sizes the texture
			// from it.
			if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P')
			{
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
				mPixels = null;
			}
			// Any non-empty data counts as loaded here; Unity returns false when it cannot decode
			// the data.
			return data != null && data.Length > 0;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; }
		public int depth { get; set; }
		public bool Create() { return true; }
		public static RenderTexture GetTemporary(int width, int height, int depth, RenderTextureFormat format) { return new RenderTexture(width, height, depth, format); }
		public static void ReleaseTemporary(RenderTexture temp) { }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector3[] normals { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public int[] triangles { get; set; } = new int[0];
		public void Clear(bool keepVertexLayout = true) { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
		public void RecalculateBounds() { }
		internal override Object CloneAsset()
		{
			Mesh m = (Mesh)base.CloneAsset();
			m.vertices = (Vector3[])vertices.Clone(); m.normals = (Vector3[])normals.Clone(); m.uv = (Vector2[])uv.Clone(); m.triangles = (int[])triangles.Clone();
			return m;
		}
	}

	public class Renderer : Component
	{
		Material[] mShared;
		[NonSerialized] bool mInstanced;
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public bool castShadows { get; set; } = true;
		public bool receiveShadows { get; set; } = true;
		// a renderer without a material gets a blank one, as missing art
		Material[] Shared { get { if (mShared == null || mShared.Length == 0) mShared = new[] { new Material(Shader.Find("Diffuse")) }; return mShared; } }
		public Material sharedMaterial
		{
			get { return Shared[0]; }
			set { Shared[0] = value; mInstanced = false; }
		}
		// material/materials copy the shared materials once, as Unity's do
		public Material material
		{
			get { Instance(); return mShared[0]; }
			set { Shared[0] = value; mInstanced = true; }
		}
		public Material[] materials { get { Instance(); return (Material[])mShared.Clone(); } set { mShared = (Material[])value.Clone(); mInstanced = true; } }
		void Instance()
		{
			Material[] s = Shared;
			if (mInstanced) return;
			for (int i = 0; i < s.Length; i++) if (s[i] != null) s[i] = (Material)s[i].CloneAsset();
			mInstanced = true;
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color { get; set; } = Color.white; }
	public class TrailRenderer : Renderer { public float time { get; set; } = 5f; }

	public class MeshFilter : Component
	{
		Mesh mMesh;
		[NonSerialized] bool mInstanced;
		// the first read copies the shared mesh, as Unity's does
		public Mesh mesh
		{
			get
			{
				if (mMesh == null) mMesh = new Mesh();
				else if (!mInstanced) mMesh = (Mesh)mMesh.CloneAsset();
				mInstanced = true;
				return mMesh;
			}
			set { mMesh = value; mInstanced = true; }
		}
	}

	public class TextAsset : Object
	{
		/// <summary>
		/// Always empty here, unlike Unity, which gives the asset's file content.
		/// </summary>
		public byte[] bytes { get { return new byte[0]; } }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
	}

	public class Light : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}
}
