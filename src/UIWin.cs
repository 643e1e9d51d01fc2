/*
 * Lazily created singleton that spawns the win window prefab under the UI root and asks it to
 * close on Hide.
 */
using UnityEngine;

public class UIWin
{
    public UIWinWindow ui;
    static UIWin m_UIWin = null;
    public static UIWin Instance
    {
        get
        {
            if (m_UIWin == null)
            {
                m_UIWin = new UIWin();
            }

            return m_UIWin;
        }
    }
    public void Show()
    {
        // Show creates nothing while a window instance is still referenced.
        if (ui == null)
        {
            GameObject uiroot = GameObject.Find("UI Root/Camera/UI");
            ui = AssetManager.Instantiate("Prefab/UI/UIWinWindow", uiroot).GetComponent<UIWinWindow>();
        }
    }

    public void Hide()
    {
        if (ui)
        {
            ui.Closed();
        }
    }
}
