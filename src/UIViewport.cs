using UnityEngine;

/// <summary>
/// Add an instance of this class to any camera that you want to base on active viewport.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera used for rendering.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left corner of the viewport. Must be specified in order for the viewport to work.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right corner of the viewport.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Full size of the panel when the viewport is taking up the entire screen. Derived from orthographic size otherwise.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = camera;

		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Only continue if both corners are active.
		if (topLeft != null && bottomRight != null)
		{
			Vector3 ps = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 pd = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen y grows upward, so the top-left corner has the larger y. Example: on a
			// 1000x500 screen, ps=(100,400) and pd=(600,150) give rect (0.1, 0.3, 0.5, 0.5).
			Rect rect = new Rect(ps.x / Screen.width, pd.y / Screen.height, (pd.x - ps.x) / Screen.width, (ps.y - pd.y) / Screen.height);

			// The orthographic size follows the viewport height, e.g. fullSize 1 at height 0.5
			// gives 0.5.
			float size = fullSize * rect.height;

			if (rect != mCam.rect)
			{
				mCam.rect = rect;
			}

			// Adjust the orthographic size so it's in line with NGUI's scaling
			if (mCam.orthographicSize != size)
			{
				mCam.orthographicSize = size;
			}
		}
	}
}
