// Stand-in for the Unity engine (not Unity itself): touch, mouse, key and tilt input fed by the
// host, and the immediate-mode GUI, with only the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }
	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		/// <summary>Screen pixels from the bottom left.</summary>
		public Vector2 position;
	}

	public static class Input
	{
		static int tapStage;
		static Vector2 tapAt;
		static readonly HashSet<KeyCode> keysQueued = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		static bool mouseDown, mouseHeld;

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static Vector3 acceleration;

		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		/// <summary>Host: a finger tap at x, y pixels from the top left. On the next frame a touch
		/// begins there, the left mouse button goes down and the GUI gets a click; on the frame after,
		/// the touch ends and the button is up.</summary>
		public static void Tap(float x, float y)
		{
			tapAt = new Vector2(x, y);
			tapStage = 1;
		}

		/// <summary>Host: a key pressed on the next frame.</summary>
		public static void Press(KeyCode key) => keysQueued.Add(key);

		internal static void BeginFrame()
		{
			keysDown.Clear();
			keysDown.UnionWith(keysQueued);
			keysQueued.Clear();
			GUI.click = null;
			mouseDown = tapStage == 1;
			mouseHeld = tapStage == 1;
			touches = tapStage == 0 ? new Touch[0] : new[] { new Touch { phase = tapStage == 1 ? TouchPhase.Began : TouchPhase.Ended, position = new Vector2(tapAt.x, Screen.height - tapAt.y) } };
			if (tapStage == 1) GUI.click = tapAt;
			tapStage = tapStage == 1 ? 2 : 0;
		}
	}

	public class GUIStyle
	{
		public string name;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static Vector2? click;

		static Rect OnScreen(Rect r)
		{
			Vector3 a = matrix.MultiplyPoint(new Vector3(r.x, r.y, 0));
			Vector3 b = matrix.MultiplyPoint(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
		}

		public static void Label(Rect position, string text, GUIStyle style) =>
			Engine.drawn.Add($"label \"{text.Replace("\n", " ")}\" ({style?.name}) at {OnScreen(position)}");

		public static void DrawTexture(Rect position, Texture image) =>
			Engine.drawn.Add($"texture {image?.name} at {OnScreen(position)}");

		/// <summary>True on the frame a click lands inside; the click is then used up.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = OnScreen(position);
			Engine.drawn.Add($"button {text}({style?.name}) at {r}");
			if (click is Vector2 c && r.Contains(c))
			{
				click = null;
				return true;
			}
			return false;
		}
	}

	/// <summary>A texture drawn on the screen at the object's viewport position, plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		// Pixels from the bottom left, as touches are.
		Rect ScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width - s.x * Screen.width / 2 + pixelInset.x, p.y * Screen.height - s.y * Screen.height / 2 + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}

		internal Rect OnGUIScreen()
		{
			Rect r = ScreenRect();
			return new Rect(r.x, Screen.height - r.y - r.height, r.width, r.height);
		}

		public bool HitTest(Vector3 screenPosition) => ScreenRect().Contains(screenPosition);
	}
}
