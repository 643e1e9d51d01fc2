/*
 * Destroys its own GameObject m_Time seconds after Start, through a delayed Invoke.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
    public float m_Time;

    void Start()
    {
        Invoke("DestroyTime", m_Time);
    }

    void DestroyTime()
    {
        Object.Destroy(gameObject);
    }
}
