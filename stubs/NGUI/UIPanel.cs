// Replacement of NGUI's UIPanel: the alpha of everything under it and its clipping offset.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector2 clipOffset;
}
