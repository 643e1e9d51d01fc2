// Replacement of NGUI's UILabel: a text widget (text and its outline/shadow colour).
using UnityEngine;

public class UILabel : UIWidget
{
	public string text = "";
	public Color effectColor = Color.black;
}
