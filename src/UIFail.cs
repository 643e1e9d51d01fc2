using UnityEngine;

/// <summary>
/// Lazily created holder for the failure window.
/// </summary>
public class UIFail
{
    public UIFailWindow ui;
    static UIFail m_UIFail = null;
    public static UIFail Instance
    {
        get
        {
            if (m_UIFail == null)
            {
                m_UIFail = new UIFail();
            }

            return m_UIFail;
        }
    }
    public void Show()
    {
        // A destroyed window counts as null, so a later battle builds a new one.
        if (ui == null)
        {
            GameObject uiroot = GameObject.Find("UI Root/Camera/UI");
            ui = AssetManager.Instantiate("Prefab/UI/UIFailWindow", uiroot).GetComponent<UIFailWindow>();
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
