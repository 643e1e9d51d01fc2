/*
 * Runs the plane shop screen. Init looks up scene objects by name and loads shop data. When
 * PlaneList has no children, it spawns a model for each plane, stopping at the first id above 10,
 * and then selects the stored battle plane. Choosing a plane through ChangeItem, Next or Review
 * sets m_shipnamet, slides PlaneList with repeated MoveToTarget calls, and redraws stats, upgrade
 * buttons and buy state through ChangeInfo. While bStart is set, Update orbits the camera and
 * handles touch drags. ChangeBattleShip, Closed and ShowMyShip tween the panels away and hand
 * control to another screen.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIShopWindow : MonoBehaviour
{
    public GameObject m_itemprefab;
    public GameObject m_itemparent;
    public GameObject m_shipparent;
    public GameObject m_MainCamera;
    public TweenPosition m_tpleft;
    public TweenPosition m_tpright;
    public TweenPosition m_tptop;
    public TweenPosition m_tptop2;
    public TweenPosition m_tpbottom;
    public TweenPosition m_tpbottoml;
    public TweenPosition m_tpbottomr;
    public UILabel m_armor;
    public UILabel m_armorlevel;
    public UILabel m_armorprice;
    public UILabel m_speed;
    public UILabel m_speedlevel;
    public UILabel m_speedprice;
    public UILabel m_damage;
    public UILabel m_damagelevel;
    public UILabel m_damageprice;
    public UILabel m_reload;
    public UILabel m_reloadlevel;
    public UILabel m_reloadprice;
    public UILabel m_bullet;
    public UILabel m_plane;
    public UILabel m_fish;
    public UILabel m_missile;
    public UILabel m_god;
    public UILabel m_shipname;

    public UISlider m_sliderarmor;
    public UISlider m_silderspeed;
    public UISlider m_silderdamage;
    public UISlider m_silderreload;

    public GameObject m_bg1;
    public GameObject m_bg2;
    public GameObject m_bg3;
    public GameObject m_bg4;

    /// <summary>
    /// Id of the selected plane in the list; it drives m_targetX and the bounds checks for the
    /// previous and next buttons.
    /// </summary>
    private int m_shipnamet = 0;
    /// <summary>
    /// PlaneId of the record ChangeInfo last loaded; upgrades, purchase and the battle choice all
    /// use this id.
    /// </summary>
    private int m_shipidnow = 0;
    private GameObject m_shipitem;

    public GameObject m_btbattleship;
    public GameObject m_btbuyship;
    public UILabel m_money;


    public GameObject m_a1;

    /// <summary>
    /// Maps a plane id to its model under PlaneList; InitShipPosition and InitDic fill it, and
    /// ChangeInfo needs the shown id to be present here.
    /// </summary>
    public Dictionary<int, GameObject> m_Dicship = new Dictionary<int, GameObject>();
    //舰艇旋转
    GameObject m_nowshipObj;
    GameObject m_nextshipObj;

    public UILabel mPriceLabel;
    public GameObject mUnlock;
    /// <summary>
    /// World x that MoveToTarget eases PlaneList toward, so the selected model lands in view.
    /// </summary>
    float m_targetX = 0;
    MainCameraMove m_cameramove;
    //单机升级
    public GameObject mUp1;
    public GameObject mUp2;
    public GameObject mUp3;
    public GameObject mUp4;

    /// <summary>
    /// Lets MouseMoveEnent skip the first frame after a press, so no rotation comes from a stale
    /// position.
    /// </summary>
    bool IsFirst = true;
    //买ui控制
    public GameObject mButtomObj;
    public GameObject mTopObj;
    GameObject mRotationPos;
    //摄像机归位
    Vector3 mCamerOldPos;
    Quaternion mCameraOldRotation;

    /// <summary>
    /// True while a drag is in progress; CameraRotation pauses the automatic orbit until it clears.
    /// </summary>
    bool bIsMouseEvent = false;
    Vector3 mOldPos = Vector3.zero;
    int mIndex = 0;
    Vector3 mMousePos;
    Vector2 mTouchPos;

    Vector3 mMouseDelta;
    Vector2 mTouchDetal;
    bool bMouseDown = false;

    float mDeltalY;
    float mOldY;
    float mNowY;
    float mCurrentY;
    GameObject mCameraPosObj;

    //移动飞机，视角开关
    bool bStart = false;
    public TweenPosition ptBack;
    public TweenAlpha mCenterButtom;
    public GameObject mNotMoney;

    public UISprite mPreviewButtomSprite;
    public BoxCollider mPreviewButtomBox;

    public UISprite mNextButtomSprite;
    public BoxCollider mNextButtomBox;

    public GameObject mNextSpriteObj;
    public GameObject mPreviewSpriteObj;
    public WeaponUI mWeaponUI;

    /// <summary>
    /// Scene objects are found before InitShipList because it reads m_shipparent, and ChangeInfo
    /// reads the models it registers in m_Dicship.
    /// </summary>
    public void Init()
    {
        m_cameramove = GameObject.Find("MoveParent").GetComponent<MainCameraMove>();
        m_cameramove.StartToMoveP(3);
        AudioManager.Instance.PlayMusic("menu");
        m_shipparent = GameObject.Find("PlaneList");
        m_MainCamera = GameObject.Find("MoveParent/FlightCamera");
        mRotationPos = GameObject.Find("RotationPosObj");
        mCameraPosObj = GameObject.Find("CameraPos");
        // Shop data is initialised before the plane list and ChangeInfo read from it.
        UIShopData.Init();

        InitShipList();
        InitSelfInfo();

        ChangeInfo();
        // Enables the camera orbit and touch handling in Update only after the list and info are
        // ready.
        bStart = true;
        ptBack.Play(true);
        AudioManager.Instance.PlaylongEffects(gameObject, "fly", 0.6f);
        CloseNoMoney();
        CheckButtomSprite();
    }
    /// <summary>
    /// Cancelling the pending close first means repeated failures restart the one-second timer
    /// instead of hiding the message early.
    /// </summary>
    void ShowNoMoney()
    {
        CancelInvoke("CloseNoMoney");
        mNotMoney.SetActive(true);
        Invoke("CloseNoMoney", 1.0f);
    }
    void CloseNoMoney()
    {
        mNotMoney.SetActive(false);
    }
    void Update()
    {
        // Cleared by ShowLevel and ShowMyShip, which stops the orbit and drag handling while
        // another screen takes over.
        if (bStart)
        {
            CameraRotation();
            TouchMoveEnent();
        }
    }

    void Test()
    {
        //test
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIShopData.Money += 100000;
            Debug.Log("金币增加100000");
            UILevelData.OpenAllLevel();
            Debug.Log("所有关卡开启！");
            InitSelfInfo();
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            PlayerPrefs.SetInt("ArmorLevel", 0);
            PlayerPrefs.SetInt("SpeedLevel", 0);
            PlayerPrefs.SetInt("DamageLevel", 0);
            PlayerPrefs.SetInt("ReloadLevel", 0);
        }
    }

    /// <summary>
    /// Cancels the DesSelf that ShowMyShip schedules, so the window stays alive.
    /// </summary>
    public void StopHide()
    {
        CancelInvoke("DesSelf");
    }
    //显示己方战舰
    public void ShowMyShip()
    {
        // Hides the shop panels and rebuilds the plane list, then destroys this window after 1.5
        // seconds unless StopHide is called first.
        bStart = false;
        CancelInvoke("DesSelf");
        mButtomObj.SetActive(false);
        mTopObj.SetActive(false);
        m_shipparent = GameObject.Find("PlaneList");
        m_MainCamera = GameObject.Find("MoveParent/FlightCamera");
        mCameraPosObj = GameObject.Find("CameraPos");
        mRotationPos = GameObject.Find("RotationPosObj");
        UIShopData.Init();

        InitShipList();

        Invoke("DesSelf", 1.5f);
        CheckButtomSprite();
    }
    //清空舰艇列表
    void ClearShipList()
    {
        // Only active children are destroyed; inactive ones stay under PlaneList.
        foreach (Transform c in m_shipparent.transform)
        {
            if (c.gameObject.activeSelf)
            {
                Destroy(c.gameObject);
            }
        }
    }
    //清空子弹列表
    void ClearPlaneList()
    {
        foreach (Transform c in m_itemparent.transform)
        {
            if (c.gameObject.activeSelf)
            {
                Destroy(c.gameObject);
            }
        }
    }
    void InitShipList()
    {
        // Existing models are reused: new ones are spawned only when PlaneList is empty, and
        // InitDic then registers whatever children are present.
        ClearPlaneList();
        Dictionary<int, DB_Plane> mDB = UIShopData.GetAllPlane();
        if (m_shipparent.transform.childCount <= 0)
        {
            ClearShipList();
            foreach (var plane in mDB.Values)
            {
                // Stops at the first plane whose id is above 10, so later entries in the
                // dictionary are never spawned.
                if (plane.PlaneId > 10)
                {
                    break;
                }
                InitShipPosition(plane.PlaneId, plane.GameAssetPath, plane.PlaneName);

            }
        }
        InitDic();
        // Selects the stored battle plane; passing false skips the panel tween that Next and
        // Review use.
        ChangeItem(GetBattleShipId(), false);
    }

    bool CheckMousePos()
    {
        // True only in the middle two-thirds horizontally and above the bottom fifth; on a
        // 1200x800 screen, x must be between 200 and 1000 and y above 160.
        if (Input.mousePosition.x > Screen.width / 6)
        {
            if (Input.mousePosition.x < Screen.width / 6.0f * 5)
            {
                if (Input.mousePosition.y > Screen.height / 5.0f)
                {
                    return true;
                }
            }
        }

        return false;
    }
    void TouchMoveEnent()
    {
        // When there is no touch, or the pointer is outside the drag area, bIsMouseEvent is
        // cleared so the automatic orbit resumes.
        if (Input.touchCount > 0 && CheckMousePos())

        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                bIsMouseEvent = true;
                mTouchPos = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {

                mTouchDetal = Input.GetTouch(0).position - mTouchPos;
                // Turns the camera around the vertical axis through RotationPosObj; a 20-pixel
                // move at 60 fps gives about 20 × 0.0167 × 5 ≈ 1.7 degrees.
                m_MainCamera.transform.RotateAround(mRotationPos.transform.position, Vector3.up, mTouchDetal.x * Time.deltaTime * 5.0f);
                mTouchPos = Input.mousePosition;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
            }
        }
        else
        {
            bIsMouseEvent = false;
        }
    }
    //手指触碰开屏幕左右旋转摄像机 
    void MouseMoveEnent()
    {

        // Mouse version of the drag: presses only count inside CheckMousePos, and the rotation
        // factor is 10 instead of the touch handler's 5.
        if (Input.GetMouseButtonDown(0))
        {
            if (CheckMousePos())
            {
                bMouseDown = true;
                bIsMouseEvent = true;
                mMousePos = Input.mousePosition;
                mCurrentY = 0.0f;
            }
        }
        if (bMouseDown)
        {

            if (IsFirst)
            {
                IsFirst = false;
                mMousePos = Input.mousePosition;
            }
            else
            {
                mMouseDelta = Input.mousePosition - mMousePos;
                m_MainCamera.transform.RotateAround(mRotationPos.transform.position, Vector3.up, mMouseDelta.x * Time.deltaTime * 10.0f);
                mMousePos = Input.mousePosition;

            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            bMouseDown = false;
            bIsMouseEvent = false;
            IsFirst = true;
        }

        if (!bMouseDown)
        {

            // While the button is up, mCurrentY keeps growing with elapsed time; a new press
            // resets it to zero.
            mOldY = mDeltalY;

            mCurrentY += Time.deltaTime;

        }

    }
    //没有点击屏幕是自动旋转
    void CameraRotation()
    {
        if (!bIsMouseEvent)
        {
            // Idle orbit of 5 degrees per second around the rotation point.
            m_MainCamera.transform.RotateAround(mRotationPos.transform.position, Vector3.up, Time.deltaTime * 5.0f);
        }
    }
    //初始化位置
    void InitShipPosition(int index, string path, string name)
    {
        // The object is named by its id so InitDic can parse it back; it is placed at x = (id - 1)
        // × 200, so id 3 sits at 400.
        GameObject obj = AssetManager.Instantiate(path);
        //下标
        obj.name = index.ToString();
        obj.transform.parent = m_shipparent.transform;
        obj.transform.localPosition = new Vector3((index - 1) * 200.0f, 0.0f, 0.0f);

        Transform left = obj.transform.FindChild("left");
        // The left and right children are optional, but WuDi and laser ready must exist, or the
        // calls below throw on null.
        if (left)
        {
            left.gameObject.SetActive(false);
        }
        Transform right = obj.transform.FindChild("right");
        if (right)
        {
            right.gameObject.SetActive(false);
        }
        obj.transform.FindChild("WuDi").gameObject.SetActive(false);
        obj.transform.FindChild("laser ready").gameObject.SetActive(false);
        if (!m_Dicship.ContainsKey(index))
        {
            m_Dicship.Add(index, obj);
        }

        int flameNum = 1;
        // Hides flames_flame_blue_1, _2 and so on, stopping at the first missing number.
        while (true)
        {
            Transform flame = obj.transform.FindChild("flames_flame_blue_" + flameNum.ToString());
            if (!flame)
            {
                break;
            }
            flame.gameObject.SetActive(false);
            flameNum++;
        }
    }


    //初始化面板位置
    void InitPanlePosition()
    {
        float width = 3.0f;


        // Scroll amount is 2 per id below 6 and 3 otherwise, so id 4 scrolls by 8 and id 7 by 21.
        if (m_shipidnow < 6)
        {
            width = 2.0f;
        }
        m_itemparent.transform.parent.GetComponent<UIScrollView>().Scroll(width * m_shipidnow);
    }

    void InitSelfInfo()
    {
        m_money.text = UIShopData.Money.ToString();
    }

    void InitInfo(DB_Plane ship)
    {
        m_shipname.text = ship.PlaneName;
        // Bonus is base × (multiplier − 1), so armor 1000 with multiplier 1.2 displays "1000 +
        // 200"; the text is truncated to an int.
        float armorAdd = ship.Armor * (UIShopData.GetPlaneItemValueF(1) - 1);
        if (armorAdd > 0f)
        {
            m_armor.text = ship.Armor.ToString() + " + " + ((int)armorAdd).ToString();
        }
        else
        {
            m_armor.text = ship.Armor.ToString();
        }
        m_armorlevel.text = "LV" + UIShopData.GetPlaneItemLevel(1).ToString();
        int armorprice = UIShopData.GetPlaneItemPrice(1);
        // A price of 0 means the upgrade is at its top level: the button shows MAX, uses sprite
        // update3, and its parent collider is switched off.
        if (armorprice == 0)
        {
            m_armorprice.text = "MAX";
            mUp1.GetComponent<UISprite>().spriteName = "update3";
            mUp1.transform.parent.GetComponent<Collider>().enabled = false;
        }
        else
        {
            m_armorprice.text = armorprice.ToString();
            mUp1.transform.parent.GetComponent<Collider>().enabled = true;
        }


        float speedAdd = ship.Speed * (UIShopData.GetPlaneItemValueF(2) - 1f);
        if (speedAdd > 0f)
        {
            m_speed.text = ship.Speed.ToString() + " + " + ((int)speedAdd).ToString();
        }
        else
        {
            m_speed.text = ship.Speed.ToString();
        }
        m_speedlevel.text = "LV" + UIShopData.GetPlaneItemLevel(2);
        int speedprice = UIShopData.GetPlaneItemPrice(2);
        if (speedprice == 0)
        {
            m_speedprice.text = "MAX";
            mUp2.GetComponent<UISprite>().spriteName = "update3";
            mUp2.transform.parent.GetComponent<Collider>().enabled = false;
        }
        else
        {
            mUp2.transform.parent.GetComponent<Collider>().enabled = true;
            m_speedprice.text = speedprice.ToString();
        }


        float damageAdd = ship.Damage * (UIShopData.GetPlaneItemValueF(3) - 1f);
        if (damageAdd > 0f)
        {
            m_damage.text = ship.Damage.ToString() + " + " + (damageAdd).ToString("0.0");
        }
        else
        {
            m_damage.text = ship.Damage.ToString();
        }
        m_damagelevel.text = "LV" + UIShopData.GetPlaneItemLevel(3);
        int damageprice = UIShopData.GetPlaneItemPrice(3);
        if (damageprice == 0)
        {
            mUp3.GetComponent<UISprite>().spriteName = "update3";
            mUp3.transform.parent.GetComponent<Collider>().enabled = false;
            m_damageprice.text = "MAX";
        }
        else
        {
            mUp3.transform.parent.GetComponent<Collider>().enabled = true;
            m_damageprice.text = damageprice.ToString();
        }

        float TmpReload = ship.Reload;
        // Reload is the one stat that shrinks, so the bonus is subtracted: reload 2.0 with
        // multiplier 0.8 displays "2.0s - 0.4s".
        float Less = TmpReload * (1.0f - UIShopData.GetPlaneItemValueF(4));
        if (Less > 0)
        {
            m_reload.text = (TmpReload).ToString("0.0") + "s" + " - " + (Less).ToString("0.0") + "s";
        }
        else
        {
            m_reload.text = (TmpReload).ToString("0.0") + "s";
        }

        m_reloadlevel.text = "LV" + UIShopData.GetPlaneItemLevel(4);
        int reloadprice = UIShopData.GetPlaneItemPrice(4);
        if (reloadprice == 0)
        {
            mUp4.GetComponent<UISprite>().spriteName = "update3";
            mUp4.transform.parent.GetComponent<Collider>().enabled = false;
            m_reloadprice.text = "MAX";
        }
        else
        {
            mUp4.transform.parent.GetComponent<Collider>().enabled = true;
            m_reloadprice.text = reloadprice.ToString();
        }


        int maxFinish = UILevelData.GetMaxFinish();
        int buyFlag = PlayerPrefs.GetInt(ship.PlaneId.ToString());
        int a1 = UIShopData.GetPlaneItemPrice(1);
        int a2 = UIShopData.GetPlaneItemPrice(2);
        int a3 = UIShopData.GetPlaneItemPrice(3);
        int a4 = UIShopData.GetPlaneItemPrice(4);


        if (a1 == 0 && armorprice != 0)
        {
            mUp1.GetComponent<UISprite>().spriteName = "update2";
            mUp1.transform.parent.GetComponent<Collider>().enabled = false;
        }
        if (a2 == 0 && speedprice != 0)
        {
            mUp2.GetComponent<UISprite>().spriteName = "update2";
            mUp2.transform.parent.GetComponent<Collider>().enabled = false;
        }
        if (a3 == 0 && damageprice != 0)
        {
            mUp3.GetComponent<UISprite>().spriteName = "update2";
            mUp3.transform.parent.GetComponent<Collider>().enabled = false;
        }
        if (a4 == 0 && reloadprice != 0)
        {
            mUp4.GetComponent<UISprite>().spriteName = "update2";
            mUp4.transform.parent.GetComponent<Collider>().enabled = false;
        }

        m_bullet.text = "×" + ship.BallisticsMaxNum.ToString();
        m_fish.text = "×" + ship.ProtectionCcoverNum.ToString();
        m_missile.text = "×" + ship.MissileMaxNum.ToString();
        //slider

        m_sliderarmor.value = (ship.Armor + armorAdd) / 6000.0f;
        m_silderspeed.value = (ship.Speed + speedAdd) / 800.0f;
        m_silderdamage.value = (ship.Damage + damageAdd) / 70;
        m_silderreload.value = 3.0f / (ship.Reload - Less);


    }

    //切换武器升级
    public void ShipItemLevelUp(GameObject obj)
    {
        // The clicked object's name is parsed as the upgrade type, 1 to 4, matching the indices
        // InitInfo shows.
        AudioManager.Instance.PlayEffects(gameObject, "bt");
        int type = int.Parse(obj.name);
        if (UIShopData.PlaneItemLevelUp(m_shipidnow, type))
        {
            // After a successful upgrade, shop data is reloaded before the labels and money are
            // redrawn, so they show the new level and balance.
            UIShopData.Init();
            ChangeInfo();
            InitSelfInfo();
            // Spawns two arrow effects under the button, 15 units apart, each rising 40 units
            // while fading, and removed after 1.5 seconds.
            GameObject jiantou2 = AssetManager.Instantiate(m_a1);

            jiantou2.SetActive(true);

            jiantou2.transform.parent = obj.transform;

            jiantou2.transform.localScale = new Vector3(1f, 1f, 1f);

            jiantou2.transform.localPosition = new Vector3(-400, 695, 0);

            TweenPosition tp_2 = jiantou2.GetComponent<TweenPosition>();

            // The tween's value, from and to are all set, so it starts at the spawn height and not
            // at a prefab default.
            tp_2.value = new Vector3(tp_2.value.x, 695, tp_2.value.z);

            tp_2.from = new Vector3(tp_2.value.x, 695, tp_2.value.z);

            tp_2.to = new Vector3(tp_2.value.x, 735, tp_2.value.z);

            (jiantou2.GetComponent<TweenPosition>()).Play(true);

            (jiantou2.GetComponent<TweenAlpha>()).Play(true);

            Destroy(jiantou2, 1.5f);
            GameObject jiantou3 = AssetManager.Instantiate(m_a1);

            jiantou3.SetActive(true);

            jiantou3.transform.parent = obj.transform;

            jiantou3.transform.localScale = new Vector3(1f, 1f, 1f);

            jiantou3.transform.localPosition = new Vector3(-400, 680, 0);
            TweenPosition tp_3 = jiantou3.GetComponent<TweenPosition>();

            tp_3.value = new Vector3(tp_3.value.x, 680, tp_3.value.z);

            tp_3.from = new Vector3(tp_3.value.x, 680, tp_3.value.z);

            tp_3.to = new Vector3(tp_3.value.x, 720, tp_3.value.z);

            (jiantou3.GetComponent<TweenPosition>()).Play(true);

            (jiantou3.GetComponent<TweenAlpha>()).Play(true);



            Destroy(jiantou3, 1.5f);

        }
        else
        {
            ShowNoMoney();
        }
    }

    void ChangeInfo()
    {
        // Loads the record for the selected id and stores it as PlaneType, so the weapon picker
        // works on the plane being shown.
        DB_Plane ship = UIShopData.GetPlaneById(m_shipnamet);
        m_shipidnow = ship.PlaneId;
        // The weapon picker equips the plane shown.
        PlayerPrefs.SetInt("PlaneType", m_shipidnow);
        mWeaponUI.mPlane = m_Dicship[m_shipidnow].transform;
        mWeaponUI.mWeaponPos = mWeaponUI.mPlane.GetComponent<WeaponPos>();
        mPriceLabel.text = ship.Price.ToString();
        CheckBuy(ship);
        InitInfo(ship);
    }

    void InitDic()
    {
        // Registers children whose names parse as ints, which lets a new window reuse models
        // already under PlaneList; ids already in the map are skipped.
        foreach (Transform c in m_shipparent.transform)
        {
            int id = 0;
            if (int.TryParse(c.gameObject.name, out id) && (!m_Dicship.ContainsKey(id)))
            {
                m_Dicship.Add(id, c.gameObject);
            }
        }
    }

    //更换战舰
    public void ChangeItem(GameObject obj)
    {
        // The turn sound only plays when UIMenu.Instance.ui is not set.
        if (!UIMenu.Instance.ui)
        {
            AudioManager.Instance.PlayEffects(gameObject, "turn",0.25f);
        }
        // Stopping first keeps a single repeating MoveToTarget running after repeated clicks.
        StopMove();
        m_shipnamet = int.Parse((obj.name));
        // Target x = −(id − 1) × 200 + 22.4, so id 3 gives −377.6, which undoes the spacing from
        // InitShipPosition.
        m_targetX = -(m_shipnamet - 1) * 200.0f + 22.4f;
        InvokeRepeating("MoveToTarget", 0.02f, 0.02f);
        ChangeInfo();
    }

    public void ChangeItem(int id,bool bshow)
    {
        GameObject soundObj = null;
        if (!UIMenu.Instance.ui)
        {
            // The sound plays on a temporary GameObject, which is destroyed two seconds later.
            AudioManager.Instance.PlayEffects(soundObj = new GameObject(), "bt");
        }
        if (soundObj != null)
        {
            Destroy(soundObj, 2.0f);
        }

        StopMove();
        if (bshow)
        {
            ChangePtGo();
        }
        m_shipnamet = id;
        m_targetX = -(m_shipnamet - 1) * 200.0f + 22.4f;
        InvokeRepeating("MoveToTarget", 0.02f, 0.02f);
        ChangeInfo();
    }
    //用来切换前进后退键是否能点击

    public void CheckButtomSprite()
    {
        // At the first id, the previous button is disabled and its overlay shown; at the last id,
        // the next button is treated the same way; for any other id, both are enabled.
        if (m_shipnamet == UIShopData.mPlaneMinId)
        {
            mPreviewButtomBox.enabled = false;
            mPreviewSpriteObj.SetActive(true);
        }
        else if (m_shipnamet == UIShopData.mPlaneMaxId)
        {
            mNextButtomBox.enabled = false;
            mNextSpriteObj.SetActive(true);
        }
        else
        {
            mPreviewButtomBox.enabled = true;
            mNextButtomBox.enabled = true;
            mNextSpriteObj.SetActive(false);
            mPreviewSpriteObj.SetActive(false);
        }
        //  changeColor
        mPreviewButtomSprite.color = Color.white;
        mNextButtomSprite.color = Color.white;

    }
    //切换战舰
    public void Review()
    {
        // Steps only inside the id range and refreshes the buttons either way; passing true tweens
        // the panels out and back in.
        if (m_shipnamet > UIShopData.mPlaneMinId)
        {
            m_shipnamet--;
            ChangeItem(m_shipnamet, true);
        }
        CheckButtomSprite();
    }
    //切换战舰
    public void Next()
    {
        if (m_shipnamet < UIShopData.mPlaneMaxId)
        {
            m_shipnamet++;
            ChangeItem(m_shipnamet, true);
        }
        CheckButtomSprite();
    }

    void PlaneRotate()
    {
        // Ids of zero or less are skipped; the model is found by the path
        // PlaneList/<id>/target/<PlaneName>.
        if (m_shipnamet <= 0)
        {
            return;
        }
        string planeName = UIShopData.GetPlaneById(m_shipnamet).PlaneName;
        m_nowshipObj = GameObject.Find("PlaneList/" + m_shipnamet.ToString() + "/target/" + planeName);
        m_nowshipObj.GetComponent<TweenRotation>().Play(true);

    }

    void ReturnInit()
    {
        if (m_nowshipObj)
        {
            m_nowshipObj.GetComponent<TweenRotation>().Play(false);
        }
    }

    //出战舰
    public void ChangeBattleShip()
    {
        mButtomObj.SetActive(false);
        mTopObj.SetActive(false);
        AudioManager.Instance.PlayEffects(gameObject, "bt");
        // GetBattleShipId reads this key back, so the next shop visit opens on this plane.
        PlayerPrefs.SetInt("BattleShip", m_shipidnow);
        m_btbattleship.SetActive(false);
        ShowLevel();
    }

    public void BuyShip()
    {
        AudioManager.Instance.PlayEffects(gameObject, "bt");

        // On success, the buy button is replaced by the battle button; on failure, the no-money
        // message is shown.
        if (UIShopData.BuyShip(m_shipidnow))
        {
            m_btbuyship.SetActive(false);
            m_btbattleship.SetActive(true);
            InitSelfInfo();
        }
        else
        {
            ShowNoMoney();
        }
    }

    int GetBattleShipId()
    {
        return PlayerPrefs.GetInt("BattleShip");
    }

    int GetBuyShipFlag()
    {
        // Purchase flag stored under the plane id as key; 0, which is also the default for a
        // missing key, means not bought.
        return PlayerPrefs.GetInt(m_shipidnow.ToString());
    }

    void CheckBuy(DB_Plane ship)
    {
        int maxFinish = UILevelData.GetMaxFinish();
        // Planes above the highest finished level only show the unlock marker; otherwise the buy
        // or battle button is shown, depending on the purchase flag.
        if (maxFinish < ship.Level)
        {
            m_btbattleship.SetActive(false);
            m_btbuyship.SetActive(false);
            mUnlock.SetActive(true);
            return;
        }
        else
        {
            mUnlock.SetActive(false);
        }
        if (GetBuyShipFlag() == 0)
        {
            m_btbattleship.SetActive(false);
            m_btbuyship.SetActive(true);
        }
        else
        {
            m_btbattleship.SetActive(true);
            m_btbuyship.SetActive(false);
        }
    }

    void ChangePtGo()
    {

        m_tpleft.Play(false);
        m_tpright.Play(false);
        m_tptop.Play(false);
        m_tptop2.Play(false);
        //中间按钮消失
        mCenterButtom.Play(false);
        // The panels slide out now and come back after one second through ChangePtBack.
        Invoke("ChangePtBack", 1.0f);
    }
    public void PtGo()
    {
        mTopObj.SetActive(true);
        mButtomObj.SetActive(true);
        m_tpleft.Play(true);
        m_tpright.Play(true);
        m_tptop.Play(true);
        m_tptop2.Play(true);
        mCenterButtom.Play(true);
    }
    public void PtBack()
    {
        m_tpleft.Play(false);
        m_tpright.Play(false);
        m_tptop.Play(false);
        m_tptop2.Play(false);
        //中间按钮小时
        mCenterButtom.Play(false);
    }
    void ChangePtBack()
    {
        m_tpleft.Play(true);
        m_tpright.Play(true);
        m_tptop.Play(true);
        m_tptop2.Play(true);
        mCenterButtom.Play(true);
    }

    void MoveToTarget()
    {

        // Every 0.02 seconds, PlaneList covers 10% of the remaining distance and stops within 0.1
        // units; from 200 away that takes about 73 ticks, roughly 1.5 seconds.
        if (Vector3.Distance(m_shipparent.transform.position, new Vector3(m_targetX, m_shipparent.transform.position.y, m_shipparent.transform.position.z)) < 0.1f)
        {
            StopMove();
        }
        else
        {
            m_shipparent.transform.position = Vector3.Lerp(m_shipparent.transform.position, new Vector3(m_targetX, m_shipparent.transform.position.y, m_shipparent.transform.position.z), 0.1f);
        }
    }

    void StopMove()
    {
        CancelInvoke("MoveToTarget");
    }

    void Des()
    {
        UIMenu.Instance.Show();
    }
    void ShowLevel()
    {
        // Moves the camera, slides the panels out, and after 1.2 seconds opens the level screen
        // and destroys this window.
        m_cameramove.StartToMoveP(2);
        PtBack();
        Invoke("OpenLevel", 1.2f);
        bStart = false;


    }
    void CameraBack()
    {
        // Eases CameraPos back to no rotation over about one second, then cancels its own
        // repeating invoke.
        mCurrentY += Time.deltaTime;
        if (mCurrentY < 1.0f)
        {
            mCameraPosObj.transform.rotation = Quaternion.Lerp(mCameraPosObj.transform.rotation, Quaternion.identity, mCurrentY);
        }
        else
        {
            mCameraPosObj.transform.rotation = Quaternion.identity;
            CancelInvoke("CameraBack");
        }
    }
    /// <summary>
    /// The level screen is shown before this window destroys itself.
    /// </summary>
    void OpenLevel()
    {
        UILevel.Instance.Show();
        //销毁
        Destroy(gameObject);

    }


    public void Closed()
    {
        // Slides the panels out, then after 1.2 seconds Des shows the main menu.
        AudioManager.Instance.PlayEffects(gameObject, "bt");
        PtBack();
        Invoke("Des", 1.2f);
    }
    //销毁
    void DesSelf()
    {
        Destroy(gameObject);
    }
}
