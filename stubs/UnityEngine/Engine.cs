// Stand-in for Unity's engine (not Unity): time, input, screen, IMGUI, application, camera and the plain holders of state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		// The frame's seconds times timeScale.
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Input
	{
		internal static bool held;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	// IMGUI: coordinates run from the top left. What is drawn in a frame stays readable in Host.Drawn.
	public static class GUI
	{
		public static void Box(Rect position, string text) { Host.drawing.Add(new KeyValuePair<Rect, string>(position, text)); }

		// True in the frame in which the host clicks inside it.
		public static bool Button(Rect position, string text)
		{
			Box(position, text);
			return Host.clicked && UnderMouse(position);
		}

		// True while the mouse is held inside it.
		public static bool RepeatButton(Rect position, string text)
		{
			Box(position, text);
			return UnderMouse(position);
		}

		static bool UnderMouse(Rect position) { return Input.held && position.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y); }
	}

	public static class Application
	{
		public static bool runInBackground;
		public static int loadedLevel { get; internal set; }

		// At the end of the frame every object is destroyed and the host builds that level.
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		public static void Quit() { Host.QuitRequested = true; }

		// Nothing is opened here: the address is recorded and printed.
		public static void OpenURL(string url)
		{
			Host.OpenedUrls.Add(url);
			System.Console.WriteLine("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	// Orthographic only: orthographicSize world units cover half the screen's height.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public static Camera main
		{
			get { return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float PixelsPerUnit { get { return Screen.height / 2f / orthographicSize; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			var offset = new Vector3((position.x - Screen.width / 2f) / PixelsPerUnit, (position.y - Screen.height / 2f) / PixelsPerUnit, 0f);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x * PixelsPerUnit + Screen.width / 2f, local.y * PixelsPerUnit + Screen.height / 2f, local.z);
		}
	}

	public class AudioClip : Object
	{
	}

	// No sound device here: the clip is only held.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() { }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> values = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			values[name] = value;
			return true;
		}

		public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
	}
}
