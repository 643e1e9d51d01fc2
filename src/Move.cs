using UnityEngine;

/// <summary>
/// The player's flight, on "MoveParent" (the plane "WW2" and the camera "FlightCamera" are its
/// children). Start puts the battle plane's model (PlayerPrefs "BattleShip") into WW2 with its
/// weapons; every physics step the plane flies m_speed / 100 units forward, turned by the
/// "Horizontal" and "Vertical" input axes scaled by the "Sensitivity" setting.
/// </summary>
public class Move : MonoBehaviour
{
    public float m_speed;
    /// <summary>
    /// Degrees per second at full stick and a sensitivity of 1.
    /// </summary>
    public float m_TurnSpeed = 150f;
    /// <summary>
    /// Degrees the model banks at full stick.
    /// </summary>
    public float m_BankAngle = 30f;
    public float m_RockTime = 0.5f;
    public float m_RockRange = 0.5f;
    public float m_AutoFlyTime = 3f;

    private float m_sensitivity;
    private Transform m_plane;
    private Transform m_camera;
    private FlightOnHit m_hit;
    private Vector3 m_cameraPos;
    private float m_rockEndTime;
    private float m_autoEndTime;
    private Transform m_zero;

    void Start()
    {
        m_plane = transform.FindChild("WW2");
        m_camera = transform.FindChild("FlightCamera");
        m_cameraPos = m_camera.localPosition;
        m_hit = m_plane.GetComponent<FlightOnHit>();
        m_zero = GameObject.Find("Zero").transform;
        m_sensitivity = PlayerPrefs.GetFloat("Sensitivity", 0.4f);
        // The level rows give the enemies' strength and the win window's pay; the menu may not
        // have loaded them when the battle is started on its own.
        UILevelData.Init();

        int id = PlayerPrefs.GetInt("BattleShip", 1);
        DB_Plane plane = UIShopData.GetPlaneById(id);
        m_speed = plane.Speed * UIShopData.GetPlaneItemValueF(2);
        InitPlane(plane);
    }

    /// <summary>
    /// The model keeps its own local position and scale under WW2 and is named after the plane,
    /// which RealAttackPoint looks for. Its weapons are the ones chosen for the plane (WeaponData),
    /// with the plane's damage and reload raised by its upgrades.
    /// </summary>
    void InitPlane(DB_Plane _plane)
    {
        GameObject model = AssetManager.Instantiate(_plane.GameAssetPath);
        Vector3 scale = model.transform.localScale;
        Vector3 pos = model.transform.localPosition;
        model.transform.parent = m_plane;
        model.transform.localPosition = pos;
        model.transform.localEulerAngles = Vector3.zero;
        model.transform.localScale = scale;
        model.name = _plane.PlaneName;
        Transform wudi = model.transform.FindChild("WuDi");
        if (wudi)
        {
            wudi.gameObject.SetActive(false);
        }

        WeaponsManager weapons = model.GetComponent<WeaponsManager>();
        WeaponPos weaponPos = model.GetComponent<WeaponPos>();
        weapons.mBulletBelong = BulletBelong.Player;
        int damage = (int)(_plane.Damage * UIShopData.GetPlaneItemValueF(3));
        float reload = _plane.Reload * UIShopData.GetPlaneItemValueF(4);
        DB_WeaponsType ballistic = WeaponData.GetWeaponTypeBallisticByPlaneId(_plane.PlaneId);
        DB_WeaponsType laser = WeaponData.GetWeaponTypeLaserByPlaneId(_plane.PlaneId);
        DB_WeaponsType missile = WeaponData.GetWeaponTypeMissileByPlaneId(_plane.PlaneId);
        // Guns and laser fire ShootSpeed × 10 times a second, missiles once per reload.
        if (ballistic != null)
        {
            weaponPos.ChangeType(ballistic);
            weapons.SetBallistic(weaponPos.GetTranByType(ballistic), ballistic, _plane.ShootSpeed * 10f, damage, ballistic.MoveSpeed, true);
        }
        if (laser != null)
        {
            weaponPos.ChangeType(laser);
            weapons.SetLaser(weaponPos.GetTranByType(laser), laser, _plane.ShootSpeed * 10f, damage);
        }
        if (missile != null)
        {
            weaponPos.ChangeType(missile);
            weapons.SetMissile(weaponPos.GetTranByType(missile), missile, 1f / reload, damage, missile.MoveSpeed, true);
        }
    }

    void FixedUpdate()
    {
        if (Time.time < m_autoEndTime)
        {
            // Back toward the middle of the battle; the stick does nothing meanwhile.
            Quaternion back = Quaternion.LookRotation(m_zero.position - transform.position);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, back, m_TurnSpeed * Time.fixedDeltaTime);
            m_plane.localEulerAngles = Vector3.zero;
        }
        else
        {
            float h = Input.GetAxis("Horizontal");
            float v = Input.GetAxis("Vertical");
            float turn = m_TurnSpeed * m_sensitivity * Time.fixedDeltaTime;
            transform.Rotate(-v * turn, h * turn, 0);
            m_plane.localEulerAngles = new Vector3(0, 0, -h * m_BankAngle);
        }
        transform.Translate(Vector3.forward * m_speed / 100f);

        if (Time.time < m_rockEndTime)
        {
            m_camera.localPosition = m_cameraPos + new Vector3(Random.Range(-m_RockRange, m_RockRange), Random.Range(-m_RockRange, m_RockRange), 0);
        }
        else
        {
            m_camera.localPosition = m_cameraPos;
        }
    }

    /// <summary>
    /// The battle's result from 0 to 1: the part of the player's armor left.
    /// </summary>
    public float GetResultStar()
    {
        // Without FlightOnHit (the AirplaneAI battle) the player cannot be hurt.
        if (!m_hit)
        {
            return 1;
        }
        if (m_hit.mTotalHealth <= 0)
        {
            return 0;
        }
        return Mathf.Clamp01(m_hit.m_Health / m_hit.mTotalHealth);
    }

    /// <summary>
    /// Shakes the camera for m_RockTime seconds after a collision.
    /// </summary>
    public void StartBigRock()
    {
        m_rockEndTime = Time.time + m_RockTime;
    }

    /// <summary>
    /// At the edge of the battle the plane turns back toward "Zero" on its own for m_AutoFlyTime
    /// seconds.
    /// </summary>
    public void ChangeToAutoFly()
    {
        m_autoEndTime = Time.time + m_AutoFlyTime;
    }
}
