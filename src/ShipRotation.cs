/*
 * Makes an object bob and sway by running three ping-pong counters on a 0.02 s repeating timer.
 * m_PY steps 0.0001 per tick between -m_ChangePY and +m_ChangePY and is added to the Y position
 * each tick, so it acts as a vertical speed. m_RX and m_RZ step 0.001 between their own limits and
 * are added to the X and Z Euler angles. m_Speed scales all three.
 */
using UnityEngine;

public class ShipRotation : MonoBehaviour
{
    public float m_Speed = 1.0f;//位置旋转速度

    public float m_ChangePY;

    public float m_ChangeRX;

    public float m_ChangeRZ;

    float m_PY = 0.00f;
    float m_RX = 0.00f;
    float m_RZ = 0.00f;
    /// <summary>
    /// The direction flags start false, so each counter first moves down from 0.
    /// </summary>
    bool m_BePY;
    bool m_BeRX;
    bool m_BeRZ;

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("FixedUpdateA", 0.01f, 0.02f);
    }

    void FixedUpdateA()
    {
        MyRotation();
    }

    void MyRotation()
    {
        if (m_BePY)
        {
            m_PY += 0.0001f;
        }
        else
        {
            m_PY -= 0.0001f;
        }

        // Example: with m_ChangePY at 0.01, m_PY takes 100 ticks (2 s) to reach -0.01, then 200
        // ticks to climb to +0.01.
        if (m_PY >= m_ChangePY)
        {
            m_BePY = false;
        }
        else if (m_PY <= -m_ChangePY)
        {
            m_BePY = true;
        }

        if (m_BeRX)
        {
            m_RX += 0.001f;
        }
        else
        {
            m_RX -= 0.001f;
        }

        if (m_RX >= m_ChangeRX)
        {
            m_BeRX = false;
        }
        else if (m_RX <= -m_ChangeRX)
        {
            m_BeRX = true;
        }

        if (m_BeRZ)
        {
            m_RZ += 0.001f;
        }
        else
        {
            m_RZ -= 0.001f;
        }

        if (m_RZ >= m_ChangeRZ)
        {
            m_BeRZ = false;
        }
        else if (m_RZ <= -m_ChangeRZ)
        {
            m_BeRZ = true;
        }

        transform.position = transform.position + new Vector3(0, m_PY * m_Speed, 0);

        // A zero limit pins that angle's step to 0, turning the axis off. The position counter has
        // no such reset.
        if (m_ChangeRX == 0.00f)
        {
            m_RX = 0.00f;
        }

        if (m_ChangeRZ == 0.00f)
        {
            m_RZ = 0.00f;
        }

        transform.localEulerAngles = transform.localEulerAngles + new Vector3(m_RX * m_Speed, 0, m_RZ * m_Speed);
    }
}
