/*
 * Runs when its scene starts. It sets up ad and analytics managers once per app run, shows
 * interstitial ads on later loads, seeds saved settings on the first launch, and then opens the
 * menu or the shop. The flags m_start, m_start1, m_first and m_firstopen are static and outlive
 * scene reloads, so each lets its branch run once per app run. Alongside this, a coroutine fetches
 * a time page, joins its first three numbers into a date key, and shows a gift panel when that key
 * differs from the one saved in PlayerPrefs. Keys F1 to F11 store the selected battle ship id.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class MainLogic : MonoBehaviour
{
    //是否载入
    static bool m_start = false;

    /// <summary>
    /// Set on the first later load, so the different-day ad check in Start runs at most once per
    /// app run.
    /// </summary>
    static bool m_start1 = false;

    public UILabel m_sqllabel;

    /// <summary>
    /// Last ad date, read from PlayerPrefs by GetTime; each part is 0 when never saved.
    /// </summary>
    int mYear;
    int mMonth;
    int mDay;

    public GUIText m_debug;

    float d_y = 0f;
    float new_y = 0.0f;
    float old_y = 0.0f;

    /// <summary>
    /// Fetched by GetNetTime, and the response text is parsed by SplitString.
    /// </summary>
    public string timeURL = "http://www.beijing-time.org/time.asp";

    /// <summary>
    /// Stays null until SplitString parses a number, and CheckShowGift does nothing while it is
    /// null.
    /// </summary>
    string m_datestring = null;

    /// <summary>
    /// Filled by FormatSqlString and run by UpdateSql.
    /// </summary>
    List<string> m_sqllist = new List<string>();

    //判断是否游戏开始 弹出菜单
    public static bool m_first = true;

    /// <summary>
    /// Static guard for AwakeAD, so its Android setup runs once per app run even when the scene
    /// reloads.
    /// </summary>
    public static bool m_firstopen = true;

    void Awake()
    {
        AwakeAD();
    }

    void Start()
    {
        // Runs alongside the rest of Start, so the gift panel can appear after the menu or shop is
        // already shown.
        StartCoroutine(GetNetTime());

        if (!m_start)
        {
            // Runs only on the first load in this app run.
            InitInterface();
            m_start = true;
        }
        else
        {
            //显示插屏
            ADManger.ShowInterstitial();

            if (!m_start1)
            {
                m_start1 = true;
                //如果不同一天显示插屏
                if (!CheckSameDay())
                {
                    // Queued 0.2 s after the interstitial call above, and only when the saved ad
                    // date is not today.
                    Invoke("ShowAd", 0.2f);
                }
            }
        }

        // Runs before either panel opens, so on a first launch the ship, level and settings data
        // are already seeded.
        CheckFirst();

        // Only the first Start in a run opens the menu; every later load opens the shop.
        if (m_first)
        {
            UIMenu.Instance.Show();
            m_first = false;
        }
        else
        {
            UIShop.Instance.Show();
        }

        //背景声音
        AudioManager.Instance.PlaylongEffects(gameObject, "fly", 0.25f);

        ADManger.Hide();
    }

    IEnumerator GetNetTime()
    {
        WWW www = new WWW(timeURL);

        while (!www.isDone)
        {
            // Yielding the WWW suspends until the request finishes, so the loop body runs once per
            // request.
            yield return www;

            if (www.error != null)
            {
                // On error a new request coroutine starts, and this one still goes on to parse the
                // text and check the gift.
                StartCoroutine(GetNetTime());
            }

            SplitString(www);
            CheckShowGift();
        }
    }

    /// <summary>
    /// Splits the response on ';' and then '=', and appends the first three tokens that parse as
    /// int to m_datestring, in order. For 'a=5;b=12;c=7;d=9' it appends 5, 12 and 7, giving '5127'.
    /// It appends rather than assigns, so a second call adds to the earlier key.
    /// </summary>
    public void SplitString(WWW www)
    {
        //查询关键日期 ;1=1399627788;s0=64799;s1=73200;s2=660;s3=2204;s4=3; //6个等号=7

        string[] sArray = www.text.Split(';');

        int k = 0;

        for (int i = 0; i < sArray.Length; i++)
        {
            string[] st = sArray[i].Split('=');

            foreach (string s in st)
            {
                int t = 0;

                if (int.TryParse(s, out t))
                {
                    k++;

                    m_datestring += t.ToString();

                    if (k == 3)
                    {
                        return;
                    }
                }
            }
        }
    }

    private void CheckShowGift()
    {
        // Shows the gift once per distinct date key, because the shown key is saved as GiftDate
        // straight after.
        if (PlayerPrefs.GetString("GiftDate") != m_datestring && m_datestring != null)
        {
            UIGift.Instance.Show();
            PlayerPrefs.SetString("GiftDate", m_datestring);
        }
    }

    /// <summary>
    /// Opens every level and sets the shop money to 999999.
    /// </summary>
    void Test()
    {
        UILevelData.OpenAllLevel();
        UIShopData.Money = 999999;
    }

    void AwakeAD()
    {
        if (!m_firstopen)
            return;

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaClass jul = new AndroidJavaClass("com.veldalio.crosspromotion.LogEx");

        // The Java calls are posted to the activity's UI thread and run there, not inline here.
        // m_firstopen is set right away.
        jo.Call("runOnUiThread", new AndroidJavaRunnable(delegate()
        {

            jul.CallStatic("setDebug", false);
            AndroidJavaClass jcl = new AndroidJavaClass("com.veldalio.crosspromotion.ZYCrossPromotion");
            jcl.CallStatic("setCurrentContext", jo);
            jcl.CallStatic("setDefaultBannerAdId", ADManger.getAdmobBannerId);
            jcl.CallStatic("init");
            jcl.CallStatic("requestExitCP");
            jcl.CallStatic("requestNewPopWindow");
        }));

        m_firstopen = false;
    }

    void CheckUpdate()
    {
        if (!m_sqllabel)
            return;

        // The label's GameObject name is the PlayerPrefs key. After the statements run the key
        // holds 1, so they run once for that name.
        string mtemp = m_sqllabel.name;

        if (PlayerPrefs.GetInt(mtemp) == 0)
        {
            Debug.Log("UpdateSql:" + mtemp);
            FormatSqlString();
            UpdateSql();
            PlayerPrefs.SetInt(mtemp, 1);
        }
    }

    void UpdateSql()
    {
        foreach (string temp in m_sqllist)
        {
            // Skips empty fragments.
            if (temp.Length > 0)
            {
                DatabaseManager.Instance.UpdateSql(temp);
            }
        }
    }

    void FormatSqlString()
    {
        // Cuts the label text at each ';', drops the ';' and the one character after it, and adds
        // the last piece once no ';' is left past index 0. 'A; B; C' gives 'A', 'B' and 'C'. The
        // label text is rewritten as it goes, and text with no ';' adds nothing.
        while (m_sqllabel.text.IndexOf(";") > 0)
        {
            int pos = m_sqllabel.text.IndexOf(";");
            string mtemp = m_sqllabel.text.Substring(0, pos);
            m_sqllist.Add(mtemp);
            m_sqllabel.text = m_sqllabel.text.Substring(pos + 2, m_sqllabel.text.Length - pos - 2);
            if (m_sqllabel.text.IndexOf(";") <= 0)
            {
                m_sqllist.Add(m_sqllabel.text);
            }
        }
    }

    void ShowAd()
    {
        // Shows a second ad SDK's interstitial at its default location, then hides the banner
        // through ADManger.
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);

        ADManger.Hide();

        Debug.Log("Same");
    }

    //注册时间
    void SetTime()
    {
        // Stores today's date for the next CheckSameDay.
        PlayerPrefs.SetInt("AdYear", System.DateTime.Now.Year);
        PlayerPrefs.SetInt("AdMonth", System.DateTime.Now.Month);
        PlayerPrefs.SetInt("AdDay", System.DateTime.Now.Day);
    }

    //获得时间
    void GetTime()
    {
        mYear = PlayerPrefs.GetInt("AdYear", 0);
        mMonth = PlayerPrefs.GetInt("AdMonth", 0);
        mDay = PlayerPrefs.GetInt("AdDay", 0);
    }

    //判断是否
    bool CheckSameDay()
    {
        // Reads the saved date before SetTime overwrites it with today, so each call compares
        // against the previous call's date. A second call on the same day returns true, while a
        // date never saved reads as 0 and returns false.
        GetTime();
        SetTime();

        if (mYear == System.DateTime.Now.Year)
        {
            if (mMonth == System.DateTime.Now.Month)
            {
                if (mDay == System.DateTime.Now.Day)
                {
                    return true;
                }
            }
        }

        return false;
    }

    void Update()
    {
        // F1 to F11 store ship ids 1 to 11 under BattleShip.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            PlayerPrefs.SetInt("BattleShip", 1);
            Debug.Log("使用ID1舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            PlayerPrefs.SetInt("BattleShip", 2);
            Debug.Log("使用ID2舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F3))
        {
            PlayerPrefs.SetInt("BattleShip", 3);
            Debug.Log("使用ID3舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F4))
        {
            PlayerPrefs.SetInt("BattleShip", 4);
            Debug.Log("使用ID4舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F5))
        {
            PlayerPrefs.SetInt("BattleShip", 5);
            Debug.Log("使用ID5舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F6))
        {
            PlayerPrefs.SetInt("BattleShip", 6);
            Debug.Log("使用ID6舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F7))
        {
            PlayerPrefs.SetInt("BattleShip", 7);
            Debug.Log("使用ID7舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F8))
        {
            PlayerPrefs.SetInt("BattleShip", 8);
            Debug.Log("使用ID8舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F9))
        {
            PlayerPrefs.SetInt("BattleShip", 9);
            Debug.Log("使用ID9舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F10))
        {
            PlayerPrefs.SetInt("BattleShip", 10);
            Debug.Log("使用ID10舰艇");
        }
        if (Input.GetKeyDown(KeyCode.F11))
        {
            PlayerPrefs.SetInt("BattleShip", 11);
            Debug.Log("使用ID11舰艇");
        }
    }

    void Yao()
    {

    }

    void InitInterface()
    {
        // Initializes the ad manager and hides its banner, then starts UMengManger. It is called
        // only on the first load in a run.
        ADManger.inter.Init();

        ADManger.Hide();

        //友盟
        UMengManger.inter.Init();

    }

    //检测是否第一次
    void CheckFirst()
    {
        // FirstOpen reads 0 until InitFirst stores 1, so seeding happens once per set of saved
        // prefs.
        if (PlayerPrefs.GetInt("FirstOpen") == 0)
        {
            InitFirst();
        }
    }

    void InitFirst()
    {
        // Seeds ship and level data before settings. Money starts at 0 and ship 1 is selected.
        InitShip();

        UILevelData.InitAllLevel();

        PlayerPrefs.SetInt("Sound", 1);
        PlayerPrefs.SetInt("Music", 1);
        PlayerPrefs.SetInt("QualityLevel", 5);
        PlayerPrefs.SetFloat("Sensitivity", 0.4f);

        PlayerPrefs.SetInt("FirstOpen", 1);
        PlayerPrefs.SetInt("1", 1);
        PlayerPrefs.SetInt("BattleShip", 1);

        UIShopData.Money = 0;
    }

    void InitShip()
    {
        UIShopData.Init();//ship1 init
        UIShopData.InitAllShipBuyFlag();
    }
}
