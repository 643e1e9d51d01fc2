/*
 * Each time the object is enabled, it deactivates itself again after mTime seconds.
 */
using UnityEngine;

public class OnEnbleToDisable : MonoBehaviour
{
    public float mTime = 0.1f;

    void OnEnable()
    {
        Invoke("SetOnDisable", mTime);
    }

    void SetOnDisable()
    {
        gameObject.SetActive(false);
    }
}
