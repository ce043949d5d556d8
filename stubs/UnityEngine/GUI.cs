// Stand-in for the Unity engine's immediate GUI and textures (GUI, GUIStyle, GUISkin, Font, Event, Texture,
// Texture2D): nothing is drawn; the labels and buttons of a frame are kept in PlayerLoop.screen.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5 }

	public class Font : Object
	{
	}

	public class GUISkin : Object
	{
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
		public static GUIStyle none { get { return new GUIStyle(); } }
	}

	public class Event
	{
		public static Event current { get; } = new Event();
		public void Use() { }
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			PlayerLoop.screen.Add((position, text, false));
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, ""); }

		// Pressed, as in Unity, in the frame in which a touch that began on the button lifts on it.
		// GUI y counts from the top, touch y from the bottom.
		public static bool Button(Rect position, string text)
		{
			PlayerLoop.screen.Add((position, text, true));
			Func<Vector2, bool> on = p => position.Contains(new Vector2(p.x, Screen.height - p.y));
			return Input.touches.Any(t => t.phase == TouchPhase.Ended && on(t.position) && Input.began.ContainsKey(t.fingerId) && on(Input.began[t.fingerId]));
		}
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 3];
		}

		// The size from the PNG's header; the pixels are not needed.
		internal static Texture2D FromPng(byte[] png)
		{
			Func<int, int> at = i => png[i] << 24 | png[i + 1] << 16 | png[i + 2] << 8 | png[i + 3];
			return new Texture2D(at(16), at(20), TextureFormat.RGB24, false);
		}

		// The screen is not rendered here, so what is read is blank.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			Array.Clear(pixels, 0, pixels.Length);
		}

		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(pixels, y * width * 3, width * 3);
				}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			Chunk(png, "IHDR", Int(width).Concat(Int(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte[] Int(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] body = type.Select(c => (byte)c).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			png.Write(Int(data.Length), 0, 4);
			png.Write(body, 0, body.Length);
			png.Write(Int((int)~crc), 0, 4);
		}
	}
}
