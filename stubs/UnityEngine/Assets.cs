// Stand-in for the game engine's scripting API (UnityEngine): textures, sprites, materials, shaders and fonts.
// Nothing is drawn: a texture holds its size, its pixels and the image bytes it was given (LoadImage reads the size
// of a PNG or JPEG and keeps the bytes, EncodeToPNG gives them back or encodes the pixels); a blank texture is the
// engine's 8x8 stand-in picture. Fonts measure text with a plain estimate. See README.md.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public enum TextureFormat { ARGB32 = 5 }
	public enum FontStyle { Normal = 0 }
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }

	public class Texture : Object
	{
		internal int m_Width, m_Height;
		public virtual int width { get { return m_Width; } set { m_Width = value; } }
		public virtual int height { get { return m_Height; } set { m_Height = value; } }
	}

	public class Texture2D : Texture
	{
		byte[] m_Image;     // the encoded picture it was loaded from
		Color[] m_Pixels;

		internal Texture2D() : this(8, 8) { }
		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }
		/// <summary>
		/// The format and mipChain are ignored: GetRawTextureData always gives R, G, B, A bytes per
		/// pixel with no mipmaps, whereas the engine lays an ARGB32 texture out as A, R, G, B and
		/// appends the mip levels when a mip chain is asked for.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		Color[] Pixels { get { return m_Pixels ?? (m_Pixels = new Color[m_Width * m_Height]); } }
		public Color[] GetPixels() { return (Color[])Pixels.Clone(); }
		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != m_Width * m_Height) throw new UnityException("SetPixels: the array size does not match the texture size");
			m_Pixels = (Color[])colors.Clone();
			m_Image = null;
		}
		public Color GetPixel(int x, int y)
		{
			if (m_Width <= 0 || m_Height <= 0) return Color.clear;
			x = Math.Max(0, Math.Min(x, m_Width - 1)); y = Math.Max(0, Math.Min(y, m_Height - 1));   // clamped, as the engine does
			return Pixels[y * m_Width + x];
		}
		/// <summary>
		/// Does nothing in this stub; the engine uploads the changed pixels to the GPU here.
		/// </summary>
		public void Apply() { }
		public byte[] GetRawTextureData()
		{
			Color[] p = Pixels;
			var raw = new byte[p.Length * 4];
			for (int i = 0; i < p.Length; i++)
			{
				Color32 c = p[i];
				raw[i * 4] = c.r; raw[i * 4 + 1] = c.g; raw[i * 4 + 2] = c.b; raw[i * 4 + 3] = c.a;
			}
			return raw;
		}

		/// <summary>
		/// Only the image size is read and the pixels are never decoded, so GetPixels after a
		/// successful load gives clear, all-zero colors, unlike the engine, which decodes the
		/// picture into the texture.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			m_Pixels = null;
			if (data != null && ImageSize(data, out int w, out int h)) { m_Image = data; m_Width = w; m_Height = h; return true; }
			m_Image = null; m_Width = 8; m_Height = 8;
			return false;
		}

		public byte[] EncodeToPNG()
		{
			if (m_Image != null && m_Image.Length > 8 && m_Image[0] == 0x89 && m_Image[1] == (byte)'P') return m_Image;
			return Png(m_Width, m_Height, GetRawTextureData());
		}

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
				h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
				return w > 0 && h > 0;
			}
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				for (int i = 2; i + 9 < d.Length;)
				{
					if (d[i] != 0xFF) { i++; continue; }
					byte m = d[i + 1];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = d[i + 5] << 8 | d[i + 6];
						w = d[i + 7] << 8 | d[i + 8];
						return w > 0 && h > 0;
					}
					i += 2 + (d[i + 2] << 8 | d[i + 3]);
				}
			}
			return false;
		}

		static byte[] Png(int w, int h, byte[] rgba)
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = h - 1; y >= 0; y--)   // the engine's rows go bottom up, the file's top down
				{
					z.WriteByte(0);
					z.Write(rgba, y * w * 4, w * 4);
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			Put(ihdr, 0, w); Put(ihdr, 4, h);
			ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			var head = new byte[8];
			Put(head, 0, data.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
			}
			var tail = new byte[4];
			Put(tail, 0, (int)~crc);
			s.Write(tail, 0, 4);
		}
	}

	public class Sprite : Object
	{
		internal Sprite() { texture = new Texture2D(); rect = new Rect(0f, 0f, 8f, 8f); }
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Rect textureRect { get { return rect; } }
		public Vector4 border { get; private set; }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
		}
	}

	public class Shader : Object
	{
		internal Shader() { }
	}

	public class Material : Object
	{
		internal Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
	}

	public class Mesh : Object { }

	public struct CharacterInfo
	{
		public int advance;
	}

	// A font measures text with a plain estimate: half the size a character, the full size for wide (CJK) ones.
	public class Font : Object
	{
		public Font() { }
		internal static int Advance(char c, int size) { return c >= 0x1100 ? size : (size + 1) / 2; }
		public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
		/// <summary>
		/// Always true in this stub; the engine answers false for a character that
		/// RequestCharactersInTexture has not yet put into the font texture.
		/// </summary>
		public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
		{
			info = new CharacterInfo { advance = Advance(ch, size <= 0 ? 14 : size) };
			return true;
		}
	}

	public struct UIVertex
	{
		public Vector3 position;
	}

	public interface ICanvasRaycastFilter { }
}
