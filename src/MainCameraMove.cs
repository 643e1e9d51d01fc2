using UnityEngine;

/// <summary>
/// Sits on "MoveParent" in the menu scene and glides it, camera and all, to one of three points:
/// 1 menu, 2 level select, 3 shop.
/// </summary>
public class MainCameraMove : MonoBehaviour {

	public Transform m_p1;
	public Transform m_p2;
	public Transform m_p3;
	/// <summary>
	/// Seconds one move takes.
	/// </summary>
	public float m_time = 1f;

	Transform m_target;
	Vector3 m_startpos;
	Quaternion m_startrot;
	float m_current;
	bool m_move = false;

	/// <summary>
	/// Starts from where the object stands now, so a new call during a move turns it smoothly.
	/// </summary>
	public void StartToMoveP(int index)
	{
		switch(index)
		{
			case 1:
				m_target = m_p1;
				break;
			case 2:
				m_target = m_p2;
				break;
			case 3:
				m_target = m_p3;
				break;
			default:
				return;
		}
		m_startpos = transform.position;
		m_startrot = transform.rotation;
		m_current = 0f;
		m_move = true;
	}

	void Update()
	{
		if(!m_move)
			return;
		m_current += Time.deltaTime / m_time;
		if(m_current >= 1f)
		{
			m_current = 1f;
			m_move = false;
		}
		transform.position = Vector3.Lerp(m_startpos, m_target.position, m_current);
		transform.rotation = Quaternion.Lerp(m_startrot, m_target.rotation, m_current);
	}
}
