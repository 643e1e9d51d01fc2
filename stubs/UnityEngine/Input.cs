// Stand-in for UnityEngine's Input: keys the host presses (PressKey) for one frame or holds (HoldKey) until released; the "Horizontal" and "Vertical" axes read the held arrow keys; no touch or mouse input.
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
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_Tapped = new HashSet<KeyCode>();
		static Touch[] s_Touches = new Touch[0];
		static Vector3 s_MousePosition;

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }

		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return s_Up.Contains(KeyCode.Mouse0 + button); }

		/// <summary>Pixels, bottom-left origin.</summary>
		public static Vector3 mousePosition { get { return s_MousePosition; } }

		public static int touchCount { get { return s_Touches.Length; } }
		public static Touch GetTouch(int index) { return s_Touches[index]; }

		/// <summary>-1, 0 or 1 from the held arrow keys; other axes are at rest.</summary>
		public static float GetAxis(string axisName)
		{
			if (axisName == "Horizontal") return (GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) ? 1f : 0f);
			if (axisName == "Vertical") return (GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) ? 1f : 0f);
			return 0f;
		}

		/// <summary>Host-facing: a tap, down and held during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			HoldKey(key);
			s_Tapped.Add(key);
		}

		/// <summary>Host-facing: down during the next frame, held until ReleaseKeys.</summary>
		public static void HoldKey(KeyCode key)
		{
			if (s_Held.Add(key)) s_Down.Add(key);
		}

		/// <summary>Host-facing: every held key comes up.</summary>
		public static void ReleaseKeys()
		{
			s_Up.UnionWith(s_Held);
			s_Held.Clear();
		}

		/// <summary>Forgets all input (Engine.Reset calls it).</summary>
		public static void Clear()
		{
			s_Held.Clear();
			s_Down.Clear();
			s_Up.Clear();
			s_Tapped.Clear();
			s_Touches = new Touch[0];
			s_MousePosition = Vector3.zero;
		}

		/// <summary>Called by Engine at the end of each frame: a pressed key is released, a held one stays.</summary>
		internal static void EndFrame()
		{
			s_Down.Clear();
			s_Up.Clear();
			s_Up.UnionWith(s_Tapped);
			s_Held.ExceptWith(s_Tapped);
			s_Tapped.Clear();
		}
	}
}
