// Replacement of NGUI's UIScrollView: a dragged/wheel-scrolled view over a clipped UIPanel.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum ShowCondition
	{
		Always,
		OnlyIfNeeded,
		WhenDragging,
	}

	public enum Movement
	{
		Horizontal,
		Vertical,
	}

	public Movement movement = Movement.Horizontal;
	public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;

	// A mouse-wheel scroll of delta, applied at once (no momentum): the content (this object)
	// moves by -delta along the movement axis and the panel's clip offset by +delta, as NGUI's
	// MoveRelative does.
	public void Scroll(float delta)
	{
		Vector3 offset = movement == Movement.Horizontal ? new Vector3(-delta, 0, 0) : new Vector3(0, -delta, 0);
		transform.localPosition = transform.localPosition + offset;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null)
		{
			panel.clipOffset = new Vector2(panel.clipOffset.x - offset.x, panel.clipOffset.y - offset.y);
		}
	}
}
