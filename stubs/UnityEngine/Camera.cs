// Stand-in for UnityEngine's Camera: Camera.main by tag, and a plain perspective (or orthographic) projection from the transform's position and rotation; nothing is rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>Vertical field of view in degrees.</summary>
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		/// <summary>Viewport rectangle in normalized screen coordinates.</summary>
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera tagged "MainCamera" on an active scene object, or null.</summary>
		public static Camera main
		{
			get
			{
				List<Camera> cams = Engine.FindAll<Camera>();
				foreach (Camera c in cams)
				{
					if (c != null && c.enabled && c.gameObject.tag == "MainCamera")
						return c;
				}
				return null;
			}
		}

		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public Rect pixelRect { get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); } }

		/// <summary>Width / height of the camera's viewport.</summary>
		public float aspect
		{
			get
			{
				float w = Screen.width * rect.width, h = Screen.height * rect.height;
				return h > 0f ? w / h : 1f;
			}
		}

		/// <summary>Viewport point (0..1 inside the view, bottom-left origin); z = distance along the camera's forward, negative behind.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float vx, vy;
			if (orthographic)
			{
				vx = local.x / (orthographicSize * aspect) * 0.5f + 0.5f;
				vy = local.y / orthographicSize * 0.5f + 0.5f;
			}
			else
			{
				float z = local.z;
				if (Math.Abs(z) < 1E-6f) z = z < 0f ? -1E-6f : 1E-6f;
				float tanHalf = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
				vx = local.x / (z * tanHalf * aspect) * 0.5f + 0.5f;
				vy = local.y / (z * tanHalf) * 0.5f + 0.5f;
			}
			return new Vector3(vx, vy, local.z);
		}

		/// <summary>Screen point in pixels (bottom-left origin); z = distance along the camera's forward, negative behind.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return ViewportToScreenPoint(WorldToViewportPoint(position));
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect p = pixelRect;
			return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
		}

		/// <summary>Ray from the near clip plane through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			float nx = v.x * 2f - 1f, ny = v.y * 2f - 1f;
			Quaternion rot = transform.rotation;
			if (orthographic)
			{
				Vector3 o = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
				return new Ray(transform.position + rot * o, rot * Vector3.forward);
			}
			float tanHalf = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
			Vector3 dir = new Vector3(nx * tanHalf * aspect, ny * tanHalf, 1f);
			return new Ray(transform.position + rot * (dir * nearClipPlane), rot * dir);
		}
	}
}
