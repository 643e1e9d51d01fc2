/*
 * Once at start, scales a GUITexture's pixel rectangle to the screen height. Then, if enabled, it
 * pulses the texture's alpha up and down every frame. Rotation does nothing.
 */
using UnityEngine;

public class CheckScreen : MonoBehaviour {
    public bool m_ChangeAlpha = false;
    public bool m_Rotate = false;
	// Use this for initialization
	void Start () {
        CheckScreenthis();
	}

    private void CheckScreenthis()
    {
        GUITexture _texture = gameObject.GetComponent<GUITexture>();
        // Float division gives a 420-pixel-tall layout scale 1. At 840 pixels the factor is 2, so
        // an inset of (10, 10, 64, 64) becomes (20, 20, 128, 128).
        float scaleRate = Screen.height / 420f;
        _texture.pixelInset = new Rect(_texture.pixelInset.x * scaleRate, _texture.pixelInset.y * scaleRate, _texture.pixelInset.width * scaleRate, _texture.pixelInset.height * scaleRate);
    }

	// Update is called once per frame
	void Update () {
        ChangeAlpha();
        RotateThis();
	}
    private float m_alpha = 0;
    private bool m_add = true;
    /// <summary>
    /// Alpha moves 0.05 per frame and turns around at 0 and at 1, so a full fade takes about 20
    /// frames each way and its speed follows the frame rate.
    /// </summary>
    private void ChangeAlpha()
    {
        if (!m_ChangeAlpha)
        {
            return;
        }
        GUITexture _texture = gameObject.GetComponent<GUITexture>();

        if (m_alpha >= 1.0f)
        {
            m_add = false;
        }
        else if (m_alpha <= 0.0f)
        {
            m_add = true;
        }
        if (m_add)
        {
            m_alpha += 0.05f;
        }
        else
        {
            m_alpha -= 0.05f;
        }


        // Keeps the current RGB and replaces only alpha.
        _texture.color = new Color(_texture.color.r, _texture.color.g, _texture.color.b, m_alpha);
    
    }

    private void RotateThis()
    {
    }
}
