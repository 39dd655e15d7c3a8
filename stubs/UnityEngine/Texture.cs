// Stand-in for UnityEngine.Texture, Texture2D, RenderTexture, Sprite: sizes and pixels held in memory, nothing drawn.
using System;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat
	{
		Alpha8 = 1,
		ARGB4444 = 2,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
		RGB565 = 7,
		DXT1 = 10,
		DXT5 = 12,
		RGBA4444 = 13,
		BGRA32 = 14,
		PVRTC_RGB2 = 30,
		PVRTC_RGBA2 = 31,
		PVRTC_RGB4 = 32,
		PVRTC_RGBA4 = 33,
		ETC_RGB4 = 34,
		ATC_RGB4 = 35,
		ATC_RGBA8 = 36
	}

	public enum FilterMode
	{
		Point = 0,
		Bilinear = 1,
		Trilinear = 2
	}

	public enum TextureWrapMode
	{
		Repeat = 0,
		Clamp = 1
	}

	public enum RenderTextureFormat
	{
		ARGB32 = 0,
		Depth = 1,
		ARGBHalf = 2,
		RGB565 = 4,
		ARGB4444 = 5,
		ARGB1555 = 6,
		Default = 7
	}

	public class Texture : Object
	{
		internal int m_Width;
		internal int m_Height;

		public virtual int width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		public virtual int height
		{
			get { return m_Height; }
			set { m_Height = value; }
		}

		public FilterMode filterMode { get; set; }

		public TextureWrapMode wrapMode { get; set; }

		public int anisoLevel { get; set; }

		public float mipMapBias { get; set; }

		public Vector2 texelSize
		{
			get { return new Vector2(m_Width > 0 ? 1f / m_Width : 0f, m_Height > 0 ? 1f / m_Height : 0f); }
		}
	}

	public sealed class Texture2D : Texture
	{
		Color[] m_Pixels;
		TextureFormat m_Format = TextureFormat.RGBA32;

		internal Texture2D() : this(2, 2)
		{
		}

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
			m_Format = format;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_Width = width;
			m_Height = height;
			m_Format = format;
		}

		public TextureFormat format
		{
			get { return m_Format; }
		}

		public int mipmapCount
		{
			// Always 1 here. Unity counts the real mip levels, so a texture made with mipmaps
			// reports more.
			get { return 1; }
		}

		Color[] Pixels
		{
			get
			{
				int n = Math.Max(0, m_Width * m_Height);
				if (m_Pixels == null || m_Pixels.Length != n)
				{
					m_Pixels = new Color[n];
				}
				return m_Pixels;
			}
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < m_Width && y < m_Height)
			{
				Pixels[y * m_Width + x] = color;
			}
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Width <= 0 || m_Height <= 0)
			{
				return Color.clear;
			}
			// Out-of-range coordinates are always clamped here. Unity repeats them when wrapMode
			// is Repeat.
			x = Mathf.Clamp(x, 0, m_Width - 1);
			y = Mathf.Clamp(y, 0, m_Height - 1);
			return Pixels[y * m_Width + x];
		}

		public Color GetPixelBilinear(float u, float v)
		{
			// Takes the nearest pixel without blending. Unity interpolates between the
			// neighbouring pixels.
			return GetPixel((int)(u * m_Width), (int)(v * m_Height));
		}

		public Color[] GetPixels()
		{
			return (Color[])Pixels.Clone();
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] r = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++)
				{
					r[j * blockWidth + i] = GetPixel(x + i, y + j);
				}
			}
			return r;
		}

		public void SetPixels(Color[] colors)
		{
			Color[] p = Pixels;
			Array.Copy(colors, p, Math.Min(colors.Length, p.Length));
		}

		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
			{
				for (int i = 0; i < blockWidth; i++)
				{
					SetPixel(x + i, y + j, colors[j * blockWidth + i]);
				}
			}
		}

		public Color32[] GetPixels32()
		{
			Color[] p = Pixels;
			Color32[] r = new Color32[p.Length];
			for (int i = 0; i < p.Length; i++)
			{
				r[i] = p[i];
			}
			return r;
		}

		public void SetPixels32(Color32[] colors)
		{
			Color[] p = Pixels;
			for (int i = 0; i < p.Length && i < colors.Length; i++)
			{
				p[i] = colors[i];
			}
		}

		public void Apply()
		{
		}

		public void Apply(bool updateMipmaps)
		{
		}

		public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
		{
		}

		public bool Resize(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = null;
			return true;
		}

		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			m_Format = format;
			return Resize(width, height);
		}

		public void ReadPixels(Rect source, int destX, int destY)
		{
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}

		public void Compress(bool highQuality)
		{
		}

		// Reads the image size from the PNG or JPEG header; the pixels stay blank.
		public bool LoadImage(byte[] data)
		{
			int w;
			int h;
			if (!ImageSize(data, out w, out h))
			{
				m_Width = 8;
				m_Height = 8;
				m_Pixels = null;
				return false;
			}
			m_Width = w;
			m_Height = h;
			m_Pixels = null;
			return true;
		}

		public void LoadRawTextureData(byte[] data)
		{
		}

		internal static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = 0;
			h = 0;
			if (d == null)
			{
				return false;
			}
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 0x50 && d[2] == 0x4E && d[3] == 0x47)
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length)
				{
					if (d[i] != 0xFF)
					{
						i++;
						continue;
					}
					byte marker = d[i + 1];
					if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7) || marker == 0xFF)
					{
						i += marker == 0xFF ? 1 : 2;
						continue;
					}
					int len = (d[i + 2] << 8) | d[i + 3];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						h = (d[i + 5] << 8) | d[i + 6];
						w = (d[i + 7] << 8) | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}

		// A minimal valid PNG of the texture's size (uncompressed deflate blocks).
		public byte[] EncodeToPNG()
		{
			int w = Math.Max(1, m_Width);
			int h = Math.Max(1, m_Height);
			MemoryStream raw = new MemoryStream();
			for (int y = h - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < w; x++)
				{
					Color32 c = m_Pixels != null && x < m_Width && y < m_Height ? (Color32)GetPixel(x, y) : new Color32(0, 0, 0, 0);
					raw.WriteByte(c.r);
					raw.WriteByte(c.g);
					raw.WriteByte(c.b);
					raw.WriteByte(c.a);
				}
			}
			byte[] pixels = raw.ToArray();
			MemoryStream z = new MemoryStream();
			z.WriteByte(0x78);
			z.WriteByte(0x01);
			int pos = 0;
			do
			{
				int n = Math.Min(65535, pixels.Length - pos);
				z.WriteByte((byte)(pos + n >= pixels.Length ? 1 : 0));
				z.WriteByte((byte)(n & 0xFF));
				z.WriteByte((byte)(n >> 8));
				z.WriteByte((byte)(~n & 0xFF));
				z.WriteByte((byte)((~n >> 8) & 0xFF));
				z.Write(pixels, pos, n);
				pos += n;
			}
			while (pos < pixels.Length);
			uint a = 1;
			uint b = 0;
			foreach (byte p in pixels)
			{
				a = (a + p) % 65521;
				b = (b + a) % 65521;
			}
			WriteBE(z, (b << 16) | a);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			MemoryStream ihdr = new MemoryStream();
			WriteBE(ihdr, (uint)w);
			WriteBE(ihdr, (uint)h);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", ihdr.ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		public byte[] EncodeToJPG()
		{
			// Returns PNG bytes here. Unity encodes JPEG.
			return EncodeToPNG();
		}

		public byte[] EncodeToJPG(int quality)
		{
			return EncodeToPNG();
		}

		static void WriteBE(Stream s, uint v)
		{
			s.WriteByte((byte)(v >> 24));
			s.WriteByte((byte)(v >> 16));
			s.WriteByte((byte)(v >> 8));
			s.WriteByte((byte)v);
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			WriteBE(s, (uint)data.Length);
			byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
			s.Write(t, 0, 4);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			crc = Crc(crc, t);
			crc = Crc(crc, data);
			WriteBE(s, crc ^ 0xFFFFFFFF);
		}

		static uint Crc(uint crc, byte[] data)
		{
			foreach (byte bt in data)
			{
				crc ^= bt;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			return crc;
		}

		/// <summary>
		/// Both are new blank 4x4 textures on every call. Unity's are white and black.
		/// </summary>
		public static Texture2D whiteTexture
		{
			get { return new Texture2D(4, 4); }
		}

		public static Texture2D blackTexture
		{
			get { return new Texture2D(4, 4); }
		}
	}

	public sealed class RenderTexture : Texture
	{
		static RenderTexture s_Active;

		internal RenderTexture() : this(256, 256, 0)
		{
		}

		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
		}

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
			this.format = format;
		}

		public int depth { get; set; }

		public RenderTextureFormat format { get; set; }

		public static RenderTexture active
		{
			get { return s_Active; }
			set { s_Active = value; }
		}

		public bool Create()
		{
			return true;
		}

		public void Release()
		{
		}

		public bool IsCreated()
		{
			return true;
		}

		/// <summary>
		/// Always a new texture here. Unity reuses released temporaries from a pool.
		/// </summary>
		public static RenderTexture GetTemporary(int width, int height)
		{
			return new RenderTexture(width, height, 0);
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
		{
			return new RenderTexture(width, height, depthBuffer);
		}

		public static void ReleaseTemporary(RenderTexture temp)
		{
		}
	}

	public sealed class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;

		internal Sprite()
		{
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.m_Texture = texture;
			s.m_Rect = rect;
			s.m_Pivot = pivot;
			if (texture != null)
			{
				s.name = texture.name;
			}
			return s;
		}

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return Create(texture, rect, pivot);
		}

		public Texture2D texture
		{
			get { return m_Texture; }
		}

		public Rect rect
		{
			get { return m_Rect; }
		}

		public Rect textureRect
		{
			get { return m_Rect; }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
		}

		public Bounds bounds
		{
			// Size is in pixels here. Unity divides by pixels per unit and offsets the centre by
			// the pivot.
			get { return new Bounds(Vector3.zero, new Vector3(m_Rect.width, m_Rect.height, 0f)); }
		}
	}
}
