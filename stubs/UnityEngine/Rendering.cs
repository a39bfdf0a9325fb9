// Stands in for Unity rendering: cameras (projection math only), renderers, materials, textures
// with real pixel arrays (PNG out), render settings. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f, nearClipPlane = 0.3f;
		public bool orthographic;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Host.Live())
					if (go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled)
					{
						if (go.tag == "MainCamera") return c;
						if (first == null) first = c;
					}
				// With no enabled camera tagged MainCamera this gives the first enabled one, where
				// Unity's Camera.main gives null.
				return first;
			}
		}

		float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z), aspect = (float)pixelWidth / pixelHeight;
			Vector3 local = new Vector3((2 * p.x / pixelWidth - 1) * h * aspect, (2 * p.y / pixelHeight - 1) * h, p.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = HalfHeight(local.z), aspect = (float)pixelWidth / pixelHeight;
			if (h == 0) return new Vector3(pixelWidth / 2f, pixelHeight / 2f, local.z);
			return new Vector3((local.x / (h * aspect) + 1) * pixelWidth / 2, (local.y / h + 1) * pixelHeight / 2, local.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 a = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			Vector3 b = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1));
			return new Ray(a, b - a);
		}
	}

	public class Renderer : Component
	{
		Material _material;
		public bool enabled = true;
		public Material material { get { return _material ?? (_material = new Material()); } set { _material = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Color color = Color.white;
		public void SetTexture(string propertyName, Texture value) { props[propertyName] = value; }
		public void SetColor(string propertyName, Color value) { props[propertyName] = value; if (propertyName == "_Color") color = value; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color fogColor;
	}

	public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width; this.height = height;
			// The format and mipmap arguments are ignored: pixels are kept as full Color values,
			// so unlike Unity's 8-bit formats nothing read back is rounded.
			pixels = new Color[width * height];
		}
		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public void SetPixels(Color[] colors) { SetPixels(0, 0, width, height, colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
		}
		/// <summary>
		/// Empty: Unity uploads the pixels to the GPU here, but this stub keeps no GPU copy.
		/// </summary>
		public void Apply() { }

		// A PNG (RGBA, 8 bits) of the pixels; rows go top first, while Unity's pixel rows go bottom first.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4);
				}
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new MemoryStream();
			ihdr.Write(BigEndian(width), 0, 4); ihdr.Write(BigEndian(height), 0, 4);
			ihdr.Write(new byte[] { 8, 6, 0, 0, 0 }, 0, 5);
			Chunk(png, "IHDR", ihdr.ToArray()); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = System.Text.Encoding.ASCII.GetBytes(type);
			s.Write(BigEndian(data.Length), 0, 4); s.Write(head, 0, 4); s.Write(data, 0, data.Length);
			uint crc = 0xFFFFFFFF;
			foreach (byte[] part in new[] { head, data })
				foreach (byte b in part)
				{
					crc ^= b;
					for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			s.Write(BigEndian((int)~crc), 0, 4);
		}

		// The size of an image given as bytes: a PNG's header, else Unity's 8x8 stand-in for bad data.
		internal static Texture2D FromImage(byte[] data)
		{
			// A JPEG, which Unity decodes, also gets 8x8 here, and no image is decoded at all, so
			// the pixels stay at their default.
			bool png = data != null && data.Length > 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
			return png ? new Texture2D(Int(data, 16), Int(data, 20)) : new Texture2D(8, 8);
		}
		static int Int(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }
	}
}
