// Replacement of NGUI's UIWidget: the base of the drawn widgets, keeping colour, alpha and size.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	// NGUI keeps the widget's alpha in its colour.
	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}
