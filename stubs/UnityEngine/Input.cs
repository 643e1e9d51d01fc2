// Stand-in for UnityEngine's Input: keys, mouse, touches and axes as state the host sets (PressKey/SetKey/SetAxis/SetMouse/SetTouches); one-frame down/up flags end with the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273,
		DownArrow = 274,
		RightArrow = 275,
		LeftArrow = 276,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12, F13, F14, F15,
		RightShift = 303,
		LeftShift = 304,
		RightControl = 305,
		LeftControl = 306,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325,
	}

	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;

		public Touch(int fingerId, Vector2 position, TouchPhase phase)
		{
			this.fingerId = fingerId;
			this.position = position;
			this.deltaPosition = Vector2.zero;
			this.phase = phase;
		}
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_ReleaseAtEndOfFrame = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static Touch[] s_Touches = new Touch[0];
		static Vector3 s_MousePosition;

		// ---- game-facing (Unity's API) ----

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		/// <summary>Pixels, bottom-left origin.</summary>
		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		/// <summary>The value the host set for that axis name, 0 if none.</summary>
		public static float GetAxis(string axisName)
		{
			float v;
			return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
		}

		// ---- host-facing (example and tests) ----

		/// <summary>A tap: down and held during the next frame, released (GetKeyUp) in the frame after.</summary>
		public static void PressKey(KeyCode key)
		{
			SetKey(key, true);
			s_ReleaseAtEndOfFrame.Add(key);
		}

		/// <summary>Holds or releases a key; the change gives GetKeyDown/GetKeyUp for the next frame.</summary>
		public static void SetKey(KeyCode key, bool held)
		{
			s_ReleaseAtEndOfFrame.Remove(key);
			if (held)
			{
				if (s_Held.Add(key)) s_Down.Add(key);
			}
			else
			{
				if (s_Held.Remove(key)) s_Up.Add(key);
			}
		}

		public static void SetAxis(string axisName, float value)
		{
			s_Axes[axisName] = value;
		}

		/// <summary>Moves the mouse to pos (pixels, bottom-left origin) and holds or releases the left button.</summary>
		public static void SetMouse(Vector3 pos, bool button0)
		{
			s_MousePosition = pos;
			SetKey(KeyCode.Mouse0, button0);
		}

		/// <summary>
		/// The touches of the next frame. As Unity (simulateMouseWithTouches), the first touch also
		/// moves the mouse and holds the left button while it is down. After each frame Began/Moved
		/// touches become Stationary and Ended/Canceled ones are gone.
		/// </summary>
		public static void SetTouches(params Touch[] touches)
		{
			s_Touches = touches != null ? (Touch[])touches.Clone() : new Touch[0];
			SyncMouseWithTouches();
		}

		/// <summary>Forgets all input (Engine.Reset calls it).</summary>
		public static void Clear()
		{
			s_Held.Clear();
			s_Down.Clear();
			s_Up.Clear();
			s_ReleaseAtEndOfFrame.Clear();
			s_Axes.Clear();
			s_Touches = new Touch[0];
			s_MousePosition = Vector3.zero;
		}

		/// <summary>Called by Engine at the end of each frame: clears the one-frame flags.</summary>
		internal static void EndFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			foreach (KeyCode k in s_ReleaseAtEndOfFrame)
			{
				if (s_Held.Remove(k)) s_Up.Add(k);
			}
			s_ReleaseAtEndOfFrame.Clear();
			if (s_Touches.Length > 0)
			{
				List<Touch> next = new List<Touch>();
				foreach (Touch t in s_Touches)
				{
					if (t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled)
						continue;
					Touch n = t;
					n.phase = TouchPhase.Stationary;
					n.deltaPosition = Vector2.zero;
					next.Add(n);
				}
				s_Touches = next.ToArray();
				SyncMouseWithTouches();
			}
		}

		static void SyncMouseWithTouches()
		{
			if (s_Touches.Length == 0)
			{
				if (s_Held.Contains(KeyCode.Mouse0) && !s_ReleaseAtEndOfFrame.Contains(KeyCode.Mouse0))
					SetKey(KeyCode.Mouse0, false);
				return;
			}
			Touch first = s_Touches[0];
			s_MousePosition = new Vector3(first.position.x, first.position.y, 0f);
			bool down = first.phase != TouchPhase.Ended && first.phase != TouchPhase.Canceled;
			SetKey(KeyCode.Mouse0, down);
		}
	}
}
