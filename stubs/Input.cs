// Stand-in for Unity's Input, Screen and Camera for this project. The host feeds input between
// frames with Input.setMousePosition, pressMouseButton, releaseKey and addTouch; a press and a key
// release hold for the next frame only, and a touch is a tap: it begins on the next frame and ends
// there on the frame after. Positions are screen pixels, (0, 0) at the
// bottom left of a Screen.width x Screen.height screen (1024 x 768 unless the host sets them).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { A, C, D, E, F, H, P, Q, R, S, V, W, X, Z, Escape }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		/// <summary>Screen pixels.</summary>
		public Vector2 position;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly List<Touch> frameTouches = new List<Touch>();
		static bool mouseDown;

		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get { return frameTouches.ToArray(); } }
		public static int touchCount { get { return frameTouches.Count; } }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static void setMousePosition(Vector3 screen) { mousePosition = screen; }
		/// <summary>The left button goes down on the next frame.</summary>
		public static void pressMouseButton() { mouseDown = true; }
		/// <summary>The key is released on the next frame.</summary>
		public static void releaseKey(KeyCode key) { keysUp.Add(key); }
		/// <summary>A touch that begins on the next frame; it ends (TouchPhase.Ended) on the frame after.</summary>
		public static void addTouch(Touch touch) { frameTouches.Add(touch); }

		internal static void endFrame()
		{
			keysUp.Clear();
			frameTouches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < frameTouches.Count; i++)
				frameTouches[i] = new Touch { fingerId = frameTouches[i].fingerId, phase = TouchPhase.Ended, position = frameTouches[i].position };
			mouseDown = false;
		}

		internal static void reset()
		{
			endFrame();
			frameTouches.Clear();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
	}

	/// <summary>
	/// An orthographic camera: it shows orthographicSize world units above and below its position,
	/// and aspect times that to each side.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public Color backgroundColor;

		/// <summary>The first active camera whose GameObject is tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType(typeof(Camera)))
					if (c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		/// <summary>Screen.width / Screen.height.</summary>
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>Screen pixels (z: distance in front of the camera) to a world point.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 local = new Vector3((screen.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				(screen.y / Screen.height * 2 - 1) * orthographicSize, screen.z);
			return transform.position + transform.rotation * local;
		}

		/// <summary>The inverse of ScreenToWorldPoint.</summary>
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			return new Vector3((local.x / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				(local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
		}
	}
}
