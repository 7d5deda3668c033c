// Stand-in for the Unity engine's static services: Time, Input, Screen, Application, Debug, GUI, RenderSettings, attributes (headless, for running the game's scripts here)
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Starts at a fixed 1/30 s; in Unity it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get; internal set; } = 1f / 30f;
		public static float time { get; internal set; }
	}

	public enum KeyCode { Backspace, Escape, LeftShift, RightShift, Mouse2 }

	public static class Input
	{
		/// <summary>
		/// Gives the same answer as GetButton here, from the set of held names; Unity's
		/// GetButtonDown is true only in the frame the press began.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return Scene.buttons.Contains(buttonName); }
		public static bool GetButton(string buttonName) { return Scene.buttons.Contains(buttonName); }
		public static float GetAxis(string axisName) { float value; return Scene.axes.TryGetValue(axisName, out value) ? value : 0; }
		public static bool GetKeyDown(KeyCode key) { return Scene.keys.Contains(key); }
		public static bool GetKey(KeyCode key) { return Scene.keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 600;
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; } = true;
		internal static void Reset()
		{
			width = 800;
			height = 600;
			fullScreen = false;
			showCursor = true;
		}
		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			Debug.Write("Screen.SetResolution " + width + "x" + height + " fullscreen " + fullscreen);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Always true here; in Unity it is false for scripts running in the editor outside Play
		/// mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel(string name) { Scene.LoadLevel(name, -1); }
		public static void LoadLevel(int index) { Scene.LoadLevel(null, index); }
		public static void Quit()
		{
			EnginePlayer.quitRequested = true;
			Debug.Write("Application.Quit");
		}
		public static void OpenURL(string url) { Debug.Write("Application.OpenURL " + url); }

		// A blank (black) PNG of the screen's size.
		public static void CaptureScreenshot(string filename)
		{
			int w = Math.Max(1, Screen.width), h = Math.Max(1, Screen.height);
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + w * 3];
				for (int y = 0; y < h; y++)
					z.Write(row, 0, row.Length);
			}
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)w);
			BigEndian(ihdr, 4, (uint)h);
			ihdr[8] = 8;
			ihdr[9] = 2;
			using (FileStream f = File.Create(filename))
			{
				f.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
				Chunk(f, "IHDR", ihdr);
				Chunk(f, "IDAT", raw.ToArray());
				Chunk(f, "IEND", new byte[0]);
			}
			Debug.Write("Application.CaptureScreenshot " + filename);
		}
		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			BigEndian(head, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++)
				head[4 + i] = (byte)type[i];
			uint crc = 0xffffffff;
			for (int i = 4; i < 8; i++)
				crc = Crc(crc, head[i]);
			foreach (byte b in data)
				crc = Crc(crc, b);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, crc ^ 0xffffffff);
			s.Write(head, 0, 8);
			s.Write(data, 0, data.Length);
			s.Write(tail, 0, 4);
		}
		static uint Crc(uint crc, byte b)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++)
				crc = (crc & 1) != 0 ? 0xedb88320 ^ (crc >> 1) : crc >> 1;
			return crc;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Write("Warning: " + message); }
		public static void LogError(object message) { Write("Error: " + message); }
		internal static void Write(string line)
		{
			Console.WriteLine(line);
			EnginePlayer.log.Add(line);
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { Scene.guiLabels.Add(text); }
		/// <summary>
		/// The position is ignored and nothing is drawn; unlike Unity, a click comes only from a
		/// queued click whose name matches the texture's name.
		/// </summary>
		public static bool Button(Rect position, Texture image)
		{
			string name = image ? image.name : "";
			Scene.guiButtons.Add(name);
			if (Scene.guiClick == null || Scene.guiClick != name)
				return false;
			Scene.guiClick = null;
			return true;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		internal static void Reset()
		{
			skybox = null;
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
