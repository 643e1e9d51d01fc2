/*
 * Tracks the player plane's health and death. Start sets health from shop data: for plane id 999
 * in the Wizard scene, otherwise for the id saved under BattleShip, it takes the plane's Armor
 * times an item value. Health falls through BeAttack, by 2 per CollisionPlane at most once a
 * second, or to zero on touching a Scene-tagged trigger. Dead disables m_logic, deactivates the
 * object and, for the Player tag, shows the fail window a second later. Smoke objects switch on at
 * 60% and 30% health.
 */
using UnityEngine;
using System.Collections.Generic;
 
public class FlightOnHit : MonoBehaviour
{
    public string[] Tag = new string[] { "Scene" };
    public int Damage = 100;
    public float m_Health = 100;
    public Move m_logic;
    public bool m_dead;
    public GameObject mSmoke1;
    public GameObject mSmoke2;
    public UIPlayWindow m_playwindow;
    // 黄色弹道
    private List<GameObject> m_bulletList = new List<GameObject>();
 
    /// <summary>
    /// Health at start; CheckSmoke divides current health by it.
    /// </summary>
    public float mTotalHealth = 100f;
 
    // Use this for initialization
    void Start()
    {
        int _planeId = 0;
 
        if (Application.loadedLevelName == "Wizard")
        {
            _planeId = 999;
        }
        else
        {
            _planeId = PlayerPrefs.GetInt("BattleShip");
        }
 
        var _plane = UIShopData.GetPlaneById(_planeId);
 
        m_Health = _plane.Armor * UIShopData.GetPlaneItemValueF(1);
        mTotalHealth = m_Health;
        bInvincible = false;
    }
 
    public void CollisionPlane()
    {
        // bStartCollision blocks further collisions for one second until CancelStartCollision
        // clears it; while invincible, collisions are ignored entirely.
        if (bStartCollision || bInvincible)
        {
            return;
        }
        Invoke("CancelStartCollision", 1f);
        m_logic.StartBigRock();
        CheckHeath();
        bStartCollision = true;
    }
 
    void CancelStartCollision()
    {
        bStartCollision = false;
    }
 
    bool bStartCollision;
    public void Dead() {
 
        m_dead = true;
        m_playwindow.PlayerDeath();
        GameObject _effect = AssetManager.Instantiate("AirStrike/Prefabs/Effects/WW2jp_Deadnoplane", transform.position);
        if (m_logic)
        {
            m_logic.enabled = false;
        }
        this.gameObject.SetActive(false);
        if (this.gameObject.tag == "Player")
        {
            Invoke("Restart", 1.0f);
        }
        
    }
 
    void CheckHeath()
    {
        // Smoke is checked before the 2 points come off, so it reflects health before this hit:
        // with total 100, health 62 gives 0.62 and no smoke, and only the next collision, at 60,
        // lights mSmoke1.
        CheckSmoke();
        m_Health -= 2;
 
        if (m_Health <= 0)
        {
            Dead();
        }
    }

    void CheckSmoke()
    {
        var _percent = m_Health / mTotalHealth;
 
        // The lower threshold is tested first, so at 30% or below mSmoke2 is lit; this class only
        // ever switches smoke on.
        if (_percent <= 0.3f)
        {
            mSmoke2.SetActive(true);
        }
        else if (_percent <= 0.6f)
        {
            mSmoke1.SetActive(true);
        }
    }
    //----------------------------
    // Health
    //----------------------------
    void OnTriggerEnter(Collider other)
    {
        // m_dead keeps a second Scene contact from running Dead again.
        if (other.gameObject.tag == "Scene" && !m_dead)
        {
            m_Health = 0;
            Dead();
        }
        else if (other.gameObject.name == "bianyuan")
        {
            m_logic.ChangeToAutoFly();
            return;
        }
        else if (bInvincible)
        {
            return;
        }
    }
 
    public void BeAttack(float _damage)
    {
        // Damage is ignored while the play window's bWudi flag or SetInvicible is set.
        if (m_playwindow.bWudi || bInvincible)
        {
            return;
        }
        m_playwindow.ShowHit();
        m_Health -= _damage;
        CheckSmoke();
        if (m_Health <= 0)
        {
            m_Health = 0;
            Dead();
        }
    }
 
    bool bInvincible ;
     
 
    /// <summary>
    /// Nothing in this class clears the flag once it is set.
    /// </summary>
    public void SetInvicible()
    {
        bInvincible = true;
    }
 
    private void Restart()
    {
        UIFail.Instance.Show();
    }
}
