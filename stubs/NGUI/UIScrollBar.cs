// Replacement of NGUI's UIScrollBar: a slider over a scroll view, with its own alpha.
public class UIScrollBar : UISlider
{
	public float alpha = 1f;
}
