// Stand-in for UnityEngine's renderer side (Camera, Renderer kinds, Material, Shader, Mesh, Font, Light): state only, nothing drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Color = 2,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public sealed class Camera : Behaviour
	{
		float m_OrthographicSize = 5f;
		float m_FieldOfView = 60f;
		float m_Near = 0.3f;
		float m_Far = 1000f;
		int m_CullingMask = -1;
		Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
				{
					if (c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}

		// While a frame ends (after WaitForEndOfFrame) the camera that rendered last, the deepest
		// enabled one; null otherwise.
		public static Camera current
		{
			get
			{
				Camera last = null;
				if (EngineRuntime.s_InEndOfFrame)
				{
					foreach (Camera c in allCameras)
					{
						if (last == null || c.depth >= last.depth)
						{
							last = c;
						}
					}
				}
				return last;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				List<Camera> list = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
				{
					Camera c = (Camera)o;
					if (c.enabled)
					{
						list.Add(c);
					}
				}
				return list.ToArray();
			}
		}

		public static int allCamerasCount
		{
			get { return allCameras.Length; }
		}

		public bool orthographic { get; set; }

		public float orthographicSize
		{
			get { return m_OrthographicSize; }
			set { m_OrthographicSize = value; }
		}

		public float fieldOfView
		{
			get { return m_FieldOfView; }
			set { m_FieldOfView = value; }
		}

		public float nearClipPlane
		{
			get { return m_Near; }
			set { m_Near = value; }
		}

		public float farClipPlane
		{
			get { return m_Far; }
			set { m_Far = value; }
		}

		public float depth { get; set; }

		public int cullingMask
		{
			get { return m_CullingMask; }
			set { m_CullingMask = value; }
		}

		public int eventMask { get; set; }

		public CameraClearFlags clearFlags { get; set; }

		public Color backgroundColor { get; set; }

		public RenderTexture targetTexture { get; set; }

		public bool useOcclusionCulling { get; set; }

		public bool hdr { get; set; }

		public Rect rect
		{
			get { return m_Rect; }
			set { m_Rect = value; }
		}

		public Rect pixelRect
		{
			get { return new Rect(m_Rect.x * Screen.width, m_Rect.y * Screen.height, m_Rect.width * Screen.width, m_Rect.height * Screen.height); }
			set { m_Rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		public float pixelWidth
		{
			get { return pixelRect.width; }
		}

		public float pixelHeight
		{
			get { return pixelRect.height; }
		}

		public float aspect
		{
			get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; }
		}

		public Matrix4x4 worldToCameraMatrix
		{
			get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * transform.worldToLocalMatrix; }
		}

		public Matrix4x4 cameraToWorldMatrix
		{
			get { return worldToCameraMatrix.inverse; }
		}

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (orthographic)
				{
					float h = m_OrthographicSize;
					float w = h * aspect;
					return Matrix4x4.Ortho(-w, w, -h, h, m_Near, m_Far);
				}
				return Matrix4x4.Perspective(m_FieldOfView, aspect, m_Near, m_Far);
			}
		}

		// viewport (0..1, 0..1, distance from camera) <-> world
		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float dx = (position.x - 0.5f) * 2f;
			float dy = (position.y - 0.5f) * 2f;
			Vector3 local;
			if (orthographic)
			{
				local = new Vector3(dx * m_OrthographicSize * aspect, dy * m_OrthographicSize, position.z);
			}
			else
			{
				float t = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * position.z;
				local = new Vector3(dx * t * aspect, dy * t, position.z);
			}
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hx;
			float hy;
			if (orthographic)
			{
				hy = m_OrthographicSize;
			}
			else
			{
				hy = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
			}
			hx = hy * aspect;
			float vx = hx != 0f ? local.x / hx : 0f;
			float vy = hy != 0f ? local.y / hy : 0f;
			return new Vector3(vx * 0.5f + 0.5f, vy * 0.5f + 0.5f, local.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.width != 0f ? (position.x - r.x) / r.width : 0f, r.height != 0f ? (position.y - r.y) / r.height : 0f, position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(ScreenToViewportPoint(position));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, m_Near));
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, m_Far));
			return new Ray(near, far - near);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return ViewportPointToRay(ScreenToViewportPoint(position));
		}

		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which renders this camera once.
		/// </summary>
		public void Render()
		{
		}

		public void ResetAspect()
		{
		}
	}

	public sealed class Shader : Object
	{
		internal Shader()
		{
		}

		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}

		public static int PropertyToID(string name)
		{
			return name != null ? name.GetHashCode() : 0;
		}

		public bool isSupported
		{
			get { return true; }
		}

		public int maximumLOD { get; set; }

		public int renderQueue { get; set; }
	}

	public class Material : Object
	{
		Shader m_Shader;
		Dictionary<string, object> m_Props = new Dictionary<string, object>();
		int m_RenderQueue = -1;

		internal Material()
		{
		}

		public Material(Shader shader)
		{
			m_Shader = shader;
		}

		public Material(Material source)
		{
			if (source != null)
			{
				m_Shader = source.m_Shader;
				m_Props = new Dictionary<string, object>(source.m_Props);
				m_RenderQueue = source.m_RenderQueue;
				name = source.name;
			}
		}

		public Material(string contents)
		{
			m_Shader = Shader.Find(contents);
		}

		public Shader shader
		{
			get { return m_Shader; }
			set { m_Shader = value; }
		}

		public int renderQueue
		{
			// An unset queue reads 2000 here, where Unity falls back to the shader's queue.
			get { return m_RenderQueue >= 0 ? m_RenderQueue : 2000; }
			set { m_RenderQueue = value; }
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public Vector2 mainTextureScale
		{
			get { return GetTextureScale("_MainTex"); }
			set { SetTextureScale("_MainTex", value); }
		}

		/// <summary>
		/// True only for properties set on this material, unlike Unity, which asks the shader.
		/// </summary>
		public bool HasProperty(string propertyName)
		{
			return m_Props.ContainsKey(propertyName);
		}

		T Get<T>(string name, T fallback)
		{
			object v;
			return m_Props.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public void SetFloat(string propertyName, float value) { m_Props[propertyName] = value; }
		public float GetFloat(string propertyName) { return Get<float>(propertyName, 0f); }
		public void SetInt(string propertyName, int value) { m_Props[propertyName] = (float)value; }
		public int GetInt(string propertyName) { return (int)Get<float>(propertyName, 0f); }
		public void SetColor(string propertyName, Color value) { m_Props[propertyName] = value; }
		public Color GetColor(string propertyName) { return Get<Color>(propertyName, Color.white); }
		public void SetVector(string propertyName, Vector4 value) { m_Props[propertyName] = value; }
		public Vector4 GetVector(string propertyName) { return Get<Vector4>(propertyName, Vector4.zero); }
		public void SetTexture(string propertyName, Texture value) { m_Props[propertyName] = value; }
		public Texture GetTexture(string propertyName) { return Get<Texture>(propertyName, null); }
		public void SetMatrix(string propertyName, Matrix4x4 value) { m_Props[propertyName] = value; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { m_Props[propertyName + "_ST_offset"] = offset; }
		public Vector2 GetTextureOffset(string propertyName) { return Get<Vector2>(propertyName + "_ST_offset", Vector2.zero); }
		public void SetTextureScale(string propertyName, Vector2 scale) { m_Props[propertyName + "_ST_scale"] = scale; }
		public Vector2 GetTextureScale(string propertyName) { return Get<Vector2>(propertyName + "_ST_scale", Vector2.one); }

		public void CopyPropertiesFromMaterial(Material mat)
		{
			if (mat != null)
			{
				m_Props = new Dictionary<string, object>(mat.m_Props);
			}
		}
	}

	public sealed class MaterialPropertyBlock
	{
		Dictionary<string, object> m_Props = new Dictionary<string, object>();

		public void SetFloat(string name, float value) { m_Props[name] = value; }
		public void SetColor(string name, Color value) { m_Props[name] = value; }
		public void SetVector(string name, Vector4 value) { m_Props[name] = value; }
		public void SetTexture(string name, Texture value) { m_Props[name] = value; }
		public void AddFloat(string name, float value) { m_Props[name] = value; }
		public void AddColor(string name, Color value) { m_Props[name] = value; }
		public void AddTexture(string name, Texture value) { m_Props[name] = value; }
		public void Clear() { m_Props.Clear(); }
	}

	public abstract class Renderer : Component
	{
		Material[] m_Materials = new Material[0];
		bool m_Enabled = true;
		bool m_Instanced;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		/// <summary>
		/// Enabled and active is enough here; in Unity it means some camera sees the renderer.
		/// </summary>
		public bool isVisible
		{
			get { return m_Enabled && gameObject.activeInHierarchy; }
		}

		public int sortingOrder { get; set; }

		public string sortingLayerName { get; set; }

		public int sortingLayerID { get; set; }

		public bool castShadows { get; set; }

		public bool receiveShadows { get; set; }

		public int lightmapIndex { get; set; }

		/// <summary>
		/// A zero-size box at the transform, not the world bounds of the drawn mesh as in Unity.
		/// </summary>
		public Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0)
				{
					m_Materials = new Material[1];
				}
				m_Materials[0] = value;
			}
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; }
		}

		// Like Unity, reading material(s) gives this renderer its own copies.
		public Material material
		{
			get
			{
				Instance();
				return sharedMaterial;
			}
			set { sharedMaterial = value; m_Instanced = true; }
		}

		public Material[] materials
		{
			get
			{
				Instance();
				return (Material[])m_Materials.Clone();
			}
			set { sharedMaterials = value; m_Instanced = true; }
		}

		void Instance()
		{
			if (m_Instanced)
			{
				return;
			}
			m_Instanced = true;
			if (m_Materials.Length == 0)
			{
				m_Materials = new Material[] { new Material((Shader)null) };
			}
			for (int i = 0; i < m_Materials.Length; i++)
			{
				Material src = m_Materials[i];
				m_Materials[i] = src != null ? new Material(src) : new Material((Shader)null);
				m_Materials[i].name = (src != null ? src.name : "Default-Material") + " (Instance)";
			}
		}

		/// <summary>
		/// Does nothing here; Unity applies the block to this renderer.
		/// </summary>
		public void SetPropertyBlock(MaterialPropertyBlock properties)
		{
		}

		public void GetPropertyBlock(MaterialPropertyBlock dest)
		{
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }

		public Transform[] bones { get; set; }

		public Transform rootBone { get; set; }

		public bool updateWhenOffscreen { get; set; }

		public Bounds localBounds { get; set; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		Color m_Color = Color.white;

		public Sprite sprite { get; set; }

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}
	}

	public sealed class TrailRenderer : Renderer
	{
		public float time { get; set; }

		public float startWidth { get; set; }

		public float endWidth { get; set; }

		public bool autodestruct { get; set; }
	}

	public sealed class LineRenderer : Renderer
	{
		public bool useWorldSpace { get; set; }

		public void SetVertexCount(int count)
		{
		}

		public void SetPosition(int index, Vector3 position)
		{
		}

		public void SetWidth(float start, float end)
		{
		}

		public void SetColors(Color start, Color end)
		{
		}
	}

	public struct BoneWeight
	{
		public float weight0;
		public float weight1;
		public float weight2;
		public float weight3;
		public int boneIndex0;
		public int boneIndex1;
		public int boneIndex2;
		public int boneIndex3;
	}

	public struct CombineInstance
	{
		public Mesh mesh { get; set; }

		public int subMeshIndex { get; set; }

		public Matrix4x4 transform { get; set; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		int[] m_Triangles = new int[0];

		public Mesh()
		{
		}

		public Vector3[] vertices
		{
			get { return (Vector3[])m_Vertices.Clone(); }
			set { m_Vertices = value != null ? (Vector3[])value.Clone() : new Vector3[0]; }
		}

		public int vertexCount
		{
			get { return m_Vertices.Length; }
		}

		public int[] triangles
		{
			get { return (int[])m_Triangles.Clone(); }
			set { m_Triangles = value != null ? (int[])value.Clone() : new int[0]; }
		}

		public Vector3[] normals { get; set; }

		public Vector4[] tangents { get; set; }

		public Vector2[] uv { get; set; }

		public Vector2[] uv2 { get; set; }

		public Color[] colors { get; set; }

		public Color32[] colors32 { get; set; }

		public Matrix4x4[] bindposes { get; set; }

		public BoneWeight[] boneWeights { get; set; }

		public int subMeshCount { get; set; }

		public Bounds bounds { get; set; }

		public void Clear()
		{
			m_Vertices = new Vector3[0];
			m_Triangles = new int[0];
			normals = null;
			uv = null;
			colors = null;
		}

		public void RecalculateBounds()
		{
			if (m_Vertices.Length == 0)
			{
				bounds = new Bounds();
				return;
			}
			Vector3 min = m_Vertices[0];
			Vector3 max = m_Vertices[0];
			foreach (Vector3 v in m_Vertices)
			{
				min = Vector3.Min(min, v);
				max = Vector3.Max(max, v);
			}
			Bounds b = new Bounds();
			b.SetMinMax(min, max);
			bounds = b;
		}

		/// <summary>
		/// Leaves normals as they are; Unity computes them from the triangles.
		/// </summary>
		public void RecalculateNormals()
		{
		}

		public void Optimize()
		{
		}

		public void MarkDynamic()
		{
		}

		/// <summary>
		/// The submesh is ignored; all triangles come back.
		/// </summary>
		public int[] GetTriangles(int submesh)
		{
			return triangles;
		}

		public void SetTriangles(int[] triangles, int submesh)
		{
			this.triangles = triangles;
		}

		public void CombineMeshes(CombineInstance[] combine)
		{
			CombineMeshes(combine, true, true);
		}

		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes)
		{
			CombineMeshes(combine, mergeSubMeshes, true);
		}

		/// <summary>
		/// Only vertices and triangles are merged and mergeSubMeshes is ignored; Unity also carries
		/// normals, UVs and the rest.
		/// </summary>
		public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
		{
			List<Vector3> verts = new List<Vector3>();
			List<int> tris = new List<int>();
			foreach (CombineInstance ci in combine)
			{
				if (ci.mesh == null)
				{
					continue;
				}
				int offset = verts.Count;
				foreach (Vector3 v in ci.mesh.m_Vertices)
				{
					verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
				}
				foreach (int t in ci.mesh.m_Triangles)
				{
					tris.Add(t + offset);
				}
			}
			m_Vertices = verts.ToArray();
			m_Triangles = tris.ToArray();
			RecalculateBounds();
		}
	}

	public sealed class MeshFilter : Component
	{
		Mesh m_Mesh;

		public Mesh sharedMesh
		{
			get { return m_Mesh; }
			set { m_Mesh = value; }
		}

		/// <summary>
		/// Unlike Unity, the getter hands back the shared mesh itself rather than a copy for this
		/// filter.
		/// </summary>
		public Mesh mesh
		{
			get
			{
				if (m_Mesh == null)
				{
					m_Mesh = new Mesh();
				}
				return m_Mesh;
			}
			set { m_Mesh = value; }
		}
	}

	public sealed class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}

		public Material material { get; set; }

		public int fontSize
		{
			get { return 16; }
		}

		public bool dynamic
		{
			get { return true; }
		}

		public void RequestCharactersInTexture(string characters)
		{
		}

		public void RequestCharactersInTexture(string characters, int size)
		{
		}

		public void RequestCharactersInTexture(string characters, int size, FontStyle style)
		{
		}
	}

	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public enum LightType
	{
		Spot = 0,
		Directional = 1,
		Point = 2,
		Area = 3
	}

	public sealed class Light : Behaviour
	{
		Color m_Color = Color.white;
		float m_Intensity = 1f;

		public LightType type { get; set; }

		public Color color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public float intensity
		{
			get { return m_Intensity; }
			set { m_Intensity = value; }
		}

		public float range { get; set; }

		public int cullingMask { get; set; }
	}
}
