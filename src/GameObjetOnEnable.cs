/*
 * Each time the object is enabled, it deactivates itself again after mTime seconds.
 */
using UnityEngine;


public class GameObjetOnEnable : MonoBehaviour
{
    public float mTime = 0.5f;

    void OnEnable()
    {
        Invoke("OnEnableNo", mTime);
    }

    void OnEnableNo()
    {
        gameObject.SetActive(false);
    }
}
