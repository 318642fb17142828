// Stands in for Unity's rendering side: Screen, Camera, Renderer, Material, textures, Font,
// TextMesh and the immediate GUI. They keep their values; nothing is drawn, so a camera's
// Render() only clears its target to the background colour.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	// the simulated device's screen
	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 until SetResolution changes it. Unity reports the real display's
		/// size. A new size here holds from the very next read, while Unity applies a resolution
		/// change only once the current frame has finished.
		/// </summary>
		static int s_iWidth = 1280, s_iHeight = 720;

		public static int width { get { return s_iWidth; } }
		public static int height { get { return s_iHeight; } }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			s_iWidth = width;
			s_iHeight = height;
		}
	}

	public class Camera : Behaviour
	{
		float m_fAspect = -1f;
		public float fieldOfView = 60f;
		public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);
		public RenderTexture targetTexture;

		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

		public float aspect
		{
			get { return m_fAspect > 0f ? m_fAspect : (float)pixelWidth / pixelHeight; }
			set { m_fAspect = value; }
		}

		// an empty world: the target is cleared to the background colour
		public void Render()
		{
			if (targetTexture != null)
				targetTexture.Fill(backgroundColor);
		}

		/// <summary>
		/// The ray starts at the camera's own position, whereas Unity's starts on the near clipping
		/// plane. As a worked case, the centre point (640, 360) of a 1280 by 720 screen gives fX =
		/// 640 / 1280 * 2 - 1 = 0 and fY = 0, so the ray points straight along the camera's forward
		/// axis.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float fTan = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float fX = (position.x / pixelWidth * 2f - 1f) * fTan * aspect;
			float fY = (position.y / pixelHeight * 2f - 1f) * fTan;
			return new Ray(transform.position, transform.rotation * new Vector3(fX, fY, 1f));
		}
	}

	public class Renderer : Component
	{
		[SerializeField] Material m_matShared = new Material((Shader)null);	// the scene's renderers have one
		bool m_bInstanced;
		public bool enabled = true;

		// the renderer's own copy of its material, made on first use as Unity does
		public Material material
		{
			get
			{
				if (!m_bInstanced && m_matShared != null)
				{
					m_matShared = new Material(m_matShared);
					m_bInstanced = true;
				}
				return m_matShared;
			}
			set
			{
				m_matShared = value;
				m_bInstanced = true;
			}
		}

		public Material sharedMaterial
		{
			get { return m_matShared; }
			set
			{
				m_matShared = value;
				m_bInstanced = false;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		Dictionary<string, Color> m_dicColor = new Dictionary<string, Color>();

		public Material(Material source)
		{
			name = source.name;
			m_dicColor = new Dictionary<string, Color>(source.m_dicColor);
		}

		public Material(Shader shader)
		{
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string name, Color value)
		{
			m_dicColor[name] = value;
		}

		public Color GetColor(string name)
		{
			Color c;
			return m_dicColor.TryGetValue(name, out c) ? c : Color.white;
		}
	}

	public enum TextureFormat
	{
		Alpha8 = 1,
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
	}

	public class Texture : Object
	{
		internal int m_iWidth, m_iHeight;
		internal Color32[] m_arrPixel;

		public int width { get { return m_iWidth; } }
		public int height { get { return m_iHeight; } }

		internal void Fill(Color c)
		{
			Color32 c32 = c;
			for (int i = 0; i < m_arrPixel.Length; i++)
				m_arrPixel[i] = c32;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active;

		public RenderTexture(int width, int height, int depth)
		{
			m_iWidth = width;
			m_iHeight = height;
			m_arrPixel = new Color32[width * height];
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			m_iWidth = width;
			m_iHeight = height;
			m_arrPixel = new Color32[width * height];
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height)
		{
		}

		public Color32[] GetPixels32()
		{
			return (Color32[])m_arrPixel.Clone();
		}

		// copies a block of RenderTexture.active (rows from the bottom, as in Unity) to (destX, destY)
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			if (rt == null)
				return;
			int iX0 = (int)source.x, iY0 = (int)source.y;
			for (int y = 0; y < (int)source.height; y++)
			{
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = iX0 + x, sy = iY0 + y, dx = destX + x, dy = destY + y;
					if (sx < 0 || sy < 0 || sx >= rt.width || sy >= rt.height || dx < 0 || dy < 0 || dx >= m_iWidth || dy >= m_iHeight)
						continue;
					m_arrPixel[dy * m_iWidth + dx] = rt.m_arrPixel[sy * rt.width + sx];
				}
			}
		}

		/// <summary>
		/// Empty, because ReadPixels and GetPixels32 work on the same pixel array and so nothing
		/// has to be uploaded. In Unity, Apply copies the changes made on the CPU side to the
		/// texture on the GPU.
		/// </summary>
		public void Apply()
		{
		}

		// an RGBA PNG, top row first
		public byte[] EncodeToPNG()
		{
			MemoryStream msRaw = new MemoryStream();
			for (int y = m_iHeight - 1; y >= 0; y--)
			{
				msRaw.WriteByte(0);
				for (int x = 0; x < m_iWidth; x++)
				{
					Color32 c = m_arrPixel[y * m_iWidth + x];
					msRaw.WriteByte(c.r);
					msRaw.WriteByte(c.g);
					msRaw.WriteByte(c.b);
					msRaw.WriteByte(c.a);
				}
			}
			MemoryStream msZ = new MemoryStream();
			using (ZLibStream z = new ZLibStream(msZ, CompressionLevel.Optimal, true))
				msRaw.WriteTo(z);

			MemoryStream ms = new MemoryStream();
			ms.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			byte[] arrHeader = new byte[13];
			PutInt(arrHeader, 0, m_iWidth);
			PutInt(arrHeader, 4, m_iHeight);
			arrHeader[8] = 8;
			arrHeader[9] = 6;
			WriteChunk(ms, "IHDR", arrHeader);
			WriteChunk(ms, "IDAT", msZ.ToArray());
			WriteChunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		// JPEG coding is not part of this stand-in
		public byte[] EncodeToJPG()
		{
			throw new NotSupportedException("Texture2D.EncodeToJPG is not supported by the engine stand-in; use EncodeToPNG");
		}

		static void PutInt(byte[] arr, int i, int v)
		{
			arr[i] = (byte)(v >> 24);
			arr[i + 1] = (byte)(v >> 16);
			arr[i + 2] = (byte)(v >> 8);
			arr[i + 3] = (byte)v;
		}

		static void WriteChunk(MemoryStream ms, string szType, byte[] arrData)
		{
			byte[] arr = new byte[12 + arrData.Length];
			PutInt(arr, 0, arrData.Length);
			for (int i = 0; i < 4; i++)
				arr[4 + i] = (byte)szType[i];
			Array.Copy(arrData, 0, arr, 8, arrData.Length);
			uint uCrc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + arrData.Length; i++)
			{
				uCrc ^= arr[i];
				for (int k = 0; k < 8; k++)
					uCrc = (uCrc & 1) != 0 ? 0xEDB88320 ^ (uCrc >> 1) : uCrc >> 1;
			}
			PutInt(arr, 8 + arrData.Length, (int)~uCrc);
			ms.Write(arr, 0, arr.Length);
		}
	}

	public class Font : Object
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public Color color = Color.white;
	}

	// immediate-mode GUI: nothing is shown, so no button is ever clicked
	public static class GUI
	{
		public static bool Button(Rect position, string text)
		{
			return false;
		}

		public static void Label(Rect position, string text)
		{
		}
	}
}
