// Stand-in for Unity's Input (not the real Unity engine). The host sets mouse,
// keys and acceleration between frames (there are no touches); Engine.step() turns the changes
// into this frame's edges (GetMouseButtonDown/Up, GetKeyDown).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static Vector3 mouse = Vector3.zero;
		static bool mouseHeld;
		static bool pendingDown;
		static bool pendingUp;
		static bool frameDown;
		static bool frameUp;
		static List<KeyCode> pendingKeys = new List<KeyCode>();
		static List<KeyCode> frameKeys = new List<KeyCode>();
		static Touch[] touches = new Touch[0];
		static Vector3 accel = Vector3.zero;

		// ---- host side ----

		public static void setMousePosition(Vector3 pixels)
		{
			mouse = pixels;
		}

		// A change of the held state gives GetMouseButtonDown (or Up) on the next frame only.
		public static void setMouseButton(bool held)
		{
			if (held && !mouseHeld)
			{
				pendingDown = true;
			}
			if (!held && mouseHeld)
			{
				pendingUp = true;
			}
			mouseHeld = held;
		}

		// GetKeyDown(key) is true on the next frame only.
		public static void pressKey(KeyCode key)
		{
			if (!pendingKeys.Contains(key))
			{
				pendingKeys.Add(key);
			}
		}

		public static Vector3 acceleration
		{
			get { return accel; }
			set { accel = value; }
		}

		// Called by Engine.step() at the start of a frame.
		internal static void beginFrame()
		{
			frameDown = pendingDown;
			frameUp = pendingUp;
			pendingDown = false;
			pendingUp = false;
			frameKeys.Clear();
			frameKeys.AddRange(pendingKeys);
			pendingKeys.Clear();
		}

		internal static void clear()
		{
			mouse = Vector3.zero;
			mouseHeld = false;
			pendingDown = false;
			pendingUp = false;
			frameDown = false;
			frameUp = false;
			pendingKeys.Clear();
			frameKeys.Clear();
			accel = Vector3.zero;
		}

		// ---- game side ----

		public static Vector3 mousePosition
		{
			get { return mouse; }
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && frameDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && frameUp;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return frameKeys.Contains(key);
		}

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}
}
