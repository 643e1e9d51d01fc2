using UnityEngine;

/// <summary>
/// The battle HUD, named "UIPlayWindow" under "UI Root/Camera/UI": the count of enemies left, the
/// controls (the fire button), and bWudi, which makes the player invincible while set.
/// </summary>
public class UIPlayWindow : MonoBehaviour
{
    public UILabel m_enemylabel;
    public GameObject m_controls;
    public RedBloodEffect m_redblood;
    public bool bWudi;
    /// <summary>
    /// Seconds one press of the fire button keeps the weapons firing.
    /// </summary>
    public float m_FireTime = 1f;

    private WeaponsManager m_weapons;

    void Start()
    {
        // Also registers this window as NewEnemy.m_playwindow, which every kill updates.
        NewEnemy.ShowLabel();
    }

    /// <summary>
    /// Enemies not shot down yet: of all NewEnemy's waves, or of GoodsBirth's in the AirplaneAI battle.
    /// </summary>
    public void ShowEnemyLabel()
    {
        if (GameObject.Find("GoodsBirth"))
        {
            m_enemylabel.text = (GoodsBirth.mTargetNum - GoodsBirth.mTargetCurrentNum).ToString();
            return;
        }
        m_enemylabel.text = (NewEnemy.m_daycount - NewEnemy.m_Count).ToString();
    }

    /// <summary>
    /// The player's plane is hit: the red flash starts, or goes on a second longer when it shows.
    /// </summary>
    public void ShowHit()
    {
        if (m_redblood.gameObject.activeSelf)
        {
            m_redblood.ReSetTime();
        }
        m_redblood.gameObject.SetActive(true);
    }

    public void PlayerDeath()
    {
        StopFire();
        m_controls.SetActive(false);
    }

    /// <summary>
    /// The fire button: every weapon of the player's plane fires for m_FireTime seconds.
    /// </summary>
    public void Fire()
    {
        if (!m_weapons)
        {
            GameObject player = GameObject.Find("MoveParent/WW2");
            if (!player)
            {
                return;
            }
            m_weapons = player.GetComponentInChildren<WeaponsManager>();
        }
        m_weapons.BallisticFire();
        m_weapons.LaserFire();
        m_weapons.MissileFire();
        CancelInvoke("StopFire");
        Invoke("StopFire", m_FireTime);
    }

    void StopFire()
    {
        if (m_weapons)
        {
            m_weapons.Stop();
        }
    }
}
