// Stand-in for the game engine (not the engine itself): time, input, logging, saved settings,
// application and screen; rendering, audio and animation are kept as plain state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0, K = 107, L = 108, M = 109, O = 111, P = 112, F = 102,
		RightControl = 305, LeftControl = 306, JoystickButton0 = 330
	}

	/// <summary>The input device; the host sets it before each frame.</summary>
	public static class Input
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
		public static Vector3 mousePosition;

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetButton(string name, bool down) { if (down) held.Add(name); else held.Remove(name); }
		public static void SetKey(KeyCode key, bool down) { SetButton("key:" + (int)key, down); }
		public static void SetMouseButton(int button, bool down) { SetButton("mouse:" + button, down); }
		internal static void EndFrame() { last = new HashSet<string>(held); }
		internal static void Clear() { axes.Clear(); held.Clear(); last.Clear(); mousePosition = Vector3.zero; }

		public static float GetAxisRaw(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButton(string name) { return held.Contains(name); }
		public static bool GetButtonDown(string name) { return held.Contains(name) && !last.Contains(name); }
		public static bool GetButtonUp(string name) { return !held.Contains(name) && last.Contains(name); }
		public static bool GetKey(KeyCode key) { return GetButton("key:" + (int)key); }
		public static bool GetKeyDown(KeyCode key) { return GetButtonDown("key:" + (int)key); }
		public static bool GetMouseButtonDown(int button) { return GetButtonDown("mouse:" + button); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message, Object context) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>Saved settings: a key/value store kept across scene loads.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process, unlike Unity, which
		/// saves them to disk.
		/// </summary>
		static Dictionary<string, object> store = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return store.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { store[key] = value; }
		public static string GetString(string key) { object v; return store.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { store[key] = value; }
		public static void DeleteAll() { store.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static string absoluteURL = "";

		public static bool CanStreamedLevelBeLoaded(string name) { return Engine.scenes.Any(s => s.Key == name); }
		public static void LoadLevel(string name)
		{
			int index = Engine.scenes.FindIndex(s => s.Key == name);
			if (index < 0) Debug.LogError("Level '" + name + "' is not in the build");
			else Engine.LoadLevel(index);
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static bool fullScreen;
		public static void SetResolution(int w, int h, bool full, int refreshRate) { width = w; height = h; fullScreen = full; }
	}

	public static class SystemInfo
	{
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static string graphicsDeviceName { get { return "none"; } }
	}

	public class Texture : Object { }

	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);
		public int passCount = 1;
		public Material(string shader) { }
		public Material(Material source) { color = source.color; mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; }
		/// <summary>
		/// Answers true only for _Color and _MainTex whatever the shader, unlike Unity, which asks
		/// the material's shader.
		/// </summary>
		public bool HasProperty(string property) { return property == "_Color" || property == "_MainTex"; }
		/// <summary>
		/// The property name is ignored and the main texture offset is set, unlike Unity, which
		/// sets the named property.
		/// </summary>
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
		public Vector2 GetTextureOffset(string property) { return mainTextureOffset; }
		public void SetTextureScale(string property, Vector2 scale) { mainTextureScale = scale; }
		public void SetTexture(string property, Texture texture) { }
		public bool SetPass(int pass) { return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material("");
		/// <summary>
		/// Returns the shared material itself, unlike Unity, which gives the renderer its own copy
		/// on first access.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
		internal override Component CloneShell()
		{
			Renderer r = (Renderer)base.CloneShell();
			r.sharedMaterial = new Material(sharedMaterial);
			return r;
		}
	}

	public class TextMesh : Component { public string text = ""; }

	public class GUITexture : Behaviour { public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f); }

	public class Light : Behaviour { }

	public static class RenderSettings { public static Color ambientLight = new Color(0.2f, 0.2f, 0.2f); }

	public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, depth;
		public int cullingMask = -1;
		public Color backgroundColor;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public RenderTexture targetTexture;

		public static Camera main
		{
			get
			{
				GameObject go = Engine.Live().FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera" && o.camera);
				return go != null ? go.camera : null;
			}
		}

		public void CopyFrom(Camera other) { fieldOfView = other.fieldOfView; depth = other.depth; cullingMask = other.cullingMask; }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			float x = (2 * position.x / Screen.width - 1) * tan * Screen.width / Screen.height;
			float y = (2 * position.y / Screen.height - 1) * tan;
			return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, playOnAwake = true, isPlaying;
		/// <summary>The last clip played with PlayOneShot.</summary>
		public AudioClip lastOneShot;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Only records the clip and ignores the volume, unlike Unity, which plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { lastOneShot = clip; }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float normalizedTime, speed = 1;
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		/// <summary>
		/// A name with no state gets a new one here, unlike Unity, which returns null.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = states.FirstOrDefault(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
	}

	public class ParticleEmitter : Component { public bool emit; }

	/// <summary>
	/// Every call is empty, so nothing is drawn, unlike Unity's immediate-mode drawing.
	/// </summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void TexCoord2(float x, float y) { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect, string text, string style) { }
		public static void Label(string text) { }
		public static void EndArea() { }
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name) { }
	}
}
