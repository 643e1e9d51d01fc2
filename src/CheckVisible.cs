/*
 * Mirrors whether any camera renders this object in the public m_OnVisible flag.
 */
using UnityEngine;
 
public class CheckVisible : MonoBehaviour
{
    public bool m_OnVisible;
    void OnBecameVisible()
    {
        m_OnVisible = true;
    }
    void OnBecameInvisible()
    {
        m_OnVisible = false;
    }
}
