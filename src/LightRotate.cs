/*
 * Orbits this transform around m_target's position by one degree per physics step, about the axis
 * given by the three rotate fields.
 */
using UnityEngine;

public class LightRotate : MonoBehaviour
{
    public float m_RotateX;
    public float m_RotateY;
    public float m_RotateZ;
    public Transform m_target;

    void FixedUpdate()
    {
        transform.RotateAround(m_target.position, new Vector3(m_RotateX, m_RotateY, m_RotateZ), 1f);
    }
}
