/*
 * Drives the menu scene through TestHost clicks and Engine.Run time steps. The tests check the
 * defaults saved on first start, each screen the menu opens, buying and upgrading in the shop,
 * level select with its stars and locks, the options, the function and escape keys, and
 * UIShopData's lookups. TestHost.Start begins from unsaved defaults, while TestHost.Restart keeps
 * PlayerPrefs. Most checks wait with Engine.Run long enough for a window to open or close before
 * finding it by path. Shortening those waits can make Find return null or click a window that is
 * still on its way out.
 */
using ChartboostSDK;
using UnionAssets.FLE;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Internal so the gift tests can reuse it. Window paths end in "(Clone)" because each window
    /// is an instantiated prefab under this root.
    /// </summary>
    internal const string UI = "UI Root/Camera/UI/";
    const string Menu = UI + "UIMenuWindow(Clone)";
    const string Shop = UI + "UIShopWindow(Clone)";
    const string Level = UI + "UILevelWindow(Clone)";
    const string Option = UI + "UIOptionWindow(Clone)";
    const string Help = UI + "UIHelpWindow(Clone)";

    /// <summary>
    /// Level-select stars and locks are shown or hidden through UIWidget alpha rather than
    /// activation, so 1 means shown and 0 hidden.
    /// </summary>
    static float Alpha(string path) { return GameObject.Find(path).GetComponent<UIWidget>().alpha; }

    /// <summary>
    /// Waits two seconds so the menu is up before any click, and fails at once on an exception
    /// thrown during startup.
    /// </summary>
    static void StartMenu()
    {
        TestHost.Start("Sence_Menu");
        Engine.Run(2f);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FirstStartSavesDefaultsOnceAndMenuReturnOpensShop()
    {
        StartMenu();
        // The first start writes the defaults: sound and music on, quality 5, sensitivity 0.4,
        // plane 1 chosen and owned under key "1", plane 2 not owned, no money, level 1 open with
        // no stars and level 2 locked at -1.
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(5, PlayerPrefs.GetInt("QualityLevel"));
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Sensitivity"));
        Assert.Equal(1, PlayerPrefs.GetInt("BattleShip"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
        Assert.Equal(0, PlayerPrefs.GetInt("2"));
        Assert.Equal(0, UIShopData.Money);
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(-1, PlayerPrefs.GetInt("Level2"));
        Assert.NotNull(GameObject.Find(Menu));
        Assert.NotNull(GameObject.Find("PlaneList/3"));
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.Equal("menu", music.clip.name);
        Assert.Contains("com.umeng.analytics.MobclickAgent.onResume", AndroidJavaObject.Calls);

        // These changes survive the restart, so the defaults are written only when missing and
        // never overwrite saved values.
        PlayerPrefs.SetInt("Sound", 0);
        UIShopData.Money = 300;
        TestHost.Restart("Sence_Menu");
        Engine.Run(2f);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(300, UIShopData.Money);
        Assert.NotNull(GameObject.Find(Menu));

        // Loading the menu scene again, unlike a fresh start, records an interstitial ad call and
        // goes straight to the shop instead of the menu.
        Application.LoadLevel("Sence_Menu");
        Engine.Run(2f);
        Assert.Contains("ShowInterstitialAd()", GoogleMobileAd.Calls);
        Assert.NotEmpty(Chartboost.Calls);
        Assert.Null(GameObject.Find(Menu));
        Assert.NotNull(GameObject.Find(Shop + "/Buttom/Left"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MenuButtonsOpenTheirScreens()
    {
        // Hangar within 1.5 s of the menu showing reuses the window of the planes behind the menu.
        TestHost.Start("Sence_Menu");
        // Half a second here, plus the 0.6 s below, keeps the shop click inside that window.
        Engine.Run(0.5f);
        // Help is found with no wait, while the shop needs 0.6 s before its labels can be read.
        TestHost.Click(Menu, "OpenHelpWindow");
        Assert.NotNull(GameObject.Find(Help));
        TestHost.Click(Menu, "OpenShop");
        Engine.Run(0.6f);
        Assert.Null(GameObject.Find(Menu));
        Assert.Equal("Swallow", TestHost.Text(Shop + "/Top/Name"));
        Assert.Equal("1000", TestHost.Text(Shop + "/Buttom/Left/Armor/Value"));
        TestHost.Click(Shop, "Closed");
        // 1.3 s lets the shop close and the menu return before the next click finds it.
        Engine.Run(1.3f);
        TestHost.Click(Menu, "OpenOption");
        Engine.Run(0.6f);
        Assert.NotNull(GameObject.Find(Option));
        TestHost.Click(Option, "Closed");
        Engine.Run(0.1f);
        TestHost.Click(Menu, "OpenLevel");
        Engine.Run(1.1f);
        Assert.NotNull(GameObject.Find(Level + "/Panel/Grid/001"));
        // Level select also moves MoveParent onto LevelPoint, checked here to within 0.01.
        Assert.True(Vector3.Distance(GameObject.Find("LevelPoint").transform.position, GameObject.Find("MoveParent").transform.position) < 0.01f);
        TestHost.Click(Level, "Closed");
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find(Level));
        TestHost.Click(Menu, "QuitGame");
        // QuitGame is seen only through Engine.QuitRequested; the run itself goes on.
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GuideShowsItsPanelsThenReturnsToMenu()
    {
        StartMenu();
        TestHost.Click(Menu, "OpendGuideMenu");
        Engine.Run(0.6f);
        Assert.Equal("guide", Application.loadedLevelName);
        Engine.Run(3.2f);
        Assert.NotNull(GameObject.Find(UI + "Guide/1"));
        Engine.Run(10f);
        Assert.Null(GameObject.Find(UI + "Guide/1"));
        Assert.NotNull(GameObject.Find(UI + "Guide/2"));
        Engine.Run(21f);
        Assert.Equal("Sence_Menu", Application.loadedLevelName);
        Engine.Run(1f);
        Assert.NotNull(GameObject.Find(Shop + "/Buttom/Left"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShopShowsPlanesBuysUpgradesAndPicksBattlePlane()
    {
        StartMenu();
        // Five cleared levels, level 6 open and 3700 coins. Buying Falcon at 3000 leaves 700,
        // which pays for exactly one armor and one speed upgrade below.
        for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("Level" + i, 1);
        PlayerPrefs.SetInt("Level6", 0);
        UIShopData.Money = 3700;
        TestHost.Click(Menu, "OpenShop");
        Engine.Run(1f);
        TestHost.Click(Shop, "Next");
        Assert.Equal("Falcon", TestHost.Text(Shop + "/Top/Name"));
        Assert.Equal("3000", TestHost.Text(Shop + "/Buttom/Center/Buy/Price"));
        Assert.Equal("2000", TestHost.Text(Shop + "/Buttom/Left/Armor/Value"));
        TestHost.Click(Shop, "BuyShip");
        Assert.Equal(1, PlayerPrefs.GetInt("2"));
        Assert.Equal("700", TestHost.Text(Shop + "/Top/Money/Label"));
        // Once the plane is owned, the Battle button appears where Buy was.
        Assert.NotNull(GameObject.Find(Shop + "/Buttom/Center/Battle"));
        TestHost.Click(Shop, "Next");
        Assert.Equal("Eagle", TestHost.Text(Shop + "/Top/Name"));
        Assert.NotNull(GameObject.Find(Shop + "/Buttom/Center/Unlock"));
        TestHost.Click(Shop, "BuyShip");
        // Eagle is behind Unlock, and trying to buy it only shows NotMoney and leaves the 700
        // untouched.
        Assert.NotNull(GameObject.Find(Shop + "/NotMoney"));
        Assert.Equal(700, UIShopData.Money);

        // ChangeItem selects the plane by its model under PlaneList, not by a shop button.
        TestHost.Click(Shop, "ChangeItem", "PlaneList/2");
        TestHost.Click(Shop, "ShipItemLevelUp", Shop + "/Buttom/Left/Armor/1");
        TestHost.Click(Shop, "ShipItemLevelUp", Shop + "/Buttom/Left/Speed/2");
        Assert.Equal(0, UIShopData.Money);
        Assert.Equal("LV1", TestHost.Text(Shop + "/Buttom/Left/Armor/Level"));
        // Each upgrade level adds a tenth of the base: 2000 + 200 armor and 400 + 40 speed. The
        // next armor level costs 800, which 0 coins can't pay.
        Assert.Equal("2000 + 200", TestHost.Text(Shop + "/Buttom/Left/Armor/Value"));
        Assert.Equal("400 + 40", TestHost.Text(Shop + "/Buttom/Left/Speed/Value"));
        Assert.Equal("800", TestHost.Text(Shop + "/Buttom/Left/Armor/Price"));
        TestHost.Click(Shop, "ShipItemLevelUp", Shop + "/Buttom/Left/Armor/1");
        Assert.Equal(0, UIShopData.Money);

        // ChangeBattleShip saves plane 2 and, after 1.3 s, replaces the shop with level select,
        // which is clicked next.
        TestHost.Click(Shop, "ChangeBattleShip");
        Assert.Equal(2, PlayerPrefs.GetInt("BattleShip"));
        Engine.Run(1.3f);
        Assert.Null(GameObject.Find(Shop));
        TestHost.Click(Level, "StartGame", Level + "/Panel/Grid/001/Button");
        Engine.Run(2.1f);
        // The battle plane flies with the upgraded totals: 2000 + 200 armor and 400 + 40 speed.
        Assert.Equal(2200f, GameObject.Find("MoveParent/WW2").GetComponent<FlightOnHit>().mTotalHealth, 1);
        Assert.Equal(440f, GameObject.Find("MoveParent").GetComponent<Move>().m_speed, 1);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void LevelSelectShowsStagesStarsLocksAndStartsGame()
    {
        StartMenu();
        // Level 1 has three stars and level 2 is open with none. Level 3 is left unsaved and shows
        // locked.
        PlayerPrefs.SetInt("Level1", 3);
        PlayerPrefs.SetInt("Level2", 0);
        TestHost.Click(Menu, "OpenLevel");
        Engine.Run(1f);
        string grid = Level + "/Panel/Grid/";
        Assert.Equal(1f, Alpha(grid + "001/Button/3"));
        Assert.Equal(0f, Alpha(grid + "001/Button/lock"));
        Assert.Equal(0f, Alpha(grid + "002/Button/1"));
        Assert.Equal(1f, Alpha(grid + "003/Button/lock"));
        Assert.False(GameObject.Find(grid + "003/Button").GetComponent<BoxCollider>().enabled);
        // With its collider off, the locked button refuses the click, so StartGame never runs for
        // level 3.
        Assert.Equal("Refused: the collider of " + grid + "003/Button is off", Host.Send(Level, "StartGame", grid + "003/Button"));
        // Boss markers sit on levels 7 and 21, and stage 1's grid stops at 021.
        Assert.Equal(1f, Alpha(grid + "007/Button/boss1"));
        Assert.Equal(1f, Alpha(grid + "021/Button/boss2"));
        Assert.Null(GameObject.Find(grid + "022"));

        // Stage 2 replaces the grid with buttons from 022, whose labels restart at 1. The stage is
        // saved as LevelState and its tab outlined green.
        TestHost.Click(Level, "changeStage", Level + "/Stage/Grid/2");
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find(grid + "001"));
        Assert.Equal("1", TestHost.Text(grid + "022/Button/Label"));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelState"));
        Assert.Equal(Color.green, GameObject.Find(Level + "/Stage/Grid/2").GetComponent<UILabel>().effectColor);

        TestHost.Click(Level, "changeStage", Level + "/Stage/Grid/1");
        Engine.Run(0.1f);
        // StartGame sets EnemyData.Level at once. The loading panel shows about a second later,
        // and the battle scene is loaded a second after that.
        TestHost.Click(Level, "StartGame", grid + "002/Button");
        Assert.Equal(2, EnemyData.Level);
        Engine.Run(1.1f);
        Assert.NotNull(GameObject.Find(Level + "/Loading"));
        Assert.Empty(Engine.Exceptions);
        Engine.Run(1f);
        Assert.Equal("Classic", Application.loadedLevelName);
    }

    [Fact]
    public void OptionsToggleSavedAndAppliedHelpClosesAgain()
    {
        StartMenu();
        TestHost.Click(Menu, "OpenOption");
        Engine.Run(0.6f);
        // Each toggle saves its pref and changes volume at once: music on the camera's source,
        // sound on MainLogic's source. Turning music back on restores volume 1.
        Assert.Equal("ON", TestHost.Text(Option + "/Music/State"));
        TestHost.Click(Option, "ChangeMusic");
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal("OFF", TestHost.Text(Option + "/Music/State"));
        Assert.Equal(0f, Camera.main.GetComponent<AudioSource>().volume);
        TestHost.Click(Option, "ChangeSound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Equal(0f, GameObject.Find("MainLogic").GetComponent<AudioSource>().volume);
        TestHost.Click(Option, "ChangeMusic");
        Assert.Equal(1f, Camera.main.GetComponent<AudioSource>().volume);
        TestHost.Click(Option, "Closed");
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find(Option));
        Assert.NotNull(GameObject.Find(Menu));

        TestHost.Click(Menu, "OpenHelpWindow");
        TestHost.Click(Help, "Closed");
        // Help needs about a second to close, longer than options.
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find(Help));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FunctionKeysPickBattleShipAndEscapeAsksAndroid()
    {
        StartMenu();
        // A function key saves its number as the battle plane within a single frame, so F11 gives
        // 11.
        Input.PressKey(KeyCode.F3);
        Engine.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("BattleShip"));
        Input.PressKey(KeyCode.F11);
        Engine.Frame();
        Assert.Equal(11, PlayerPrefs.GetInt("BattleShip"));
        // Cleared so the checks below see only the calls made by Escape.
        AndroidJavaObject.Calls.Clear();
        // Escape runs its Android work on the UI thread, calling the back-pressed and exit-prompt
        // methods of a cross-promotion class, and the host screen lists the exit call.
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
        Assert.Contains("currentActivity.runOnUiThread", AndroidJavaObject.Calls);
        Assert.Contains("com.veldalio.crosspromotion.BriroTix.onBackPressed", AndroidJavaObject.Calls);
        Assert.Contains("com.veldalio.crosspromotion.BriroTix.showExitCP", AndroidJavaObject.Calls);
        Assert.Contains("Android: com.veldalio.crosspromotion.BriroTix.showExitCP", Host.Screen());

        // F10 makes the shop open on Phoenix with its Next button's collider off.
        Input.PressKey(KeyCode.F10);
        Engine.Frame();
        TestHost.Click(Menu, "OpenShop");
        Engine.Run(0.6f);
        Assert.Equal("Phoenix", TestHost.Text(Shop + "/Top/Name"));
        Assert.False(GameObject.Find(Shop + "/Buttom/Next").GetComponent<BoxCollider>().enabled);
        // Loading the battle scene directly after setting EnemyData.Level flies the plane picked
        // by key, with no purchase needed.
        EnemyData.Level = 1;
        Application.LoadLevel("Classic");
        Engine.Run(0.1f);
        Assert.NotNull(GameObject.Find("MoveParent/WW2/Phoenix"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void UpgradeRefusedAtMaxOrShortOfMoneyAndLookupsFollowLevel()
    {
        StartMenu();
        UIShopData.Money = 1000;
        // GetPlaneById selects the plane that the item lookups below read: item 4 starts at value
        // 1 for a price of 100.
        UIShopData.GetPlaneById(1);
        Assert.Equal(1f, UIShopData.GetPlaneItemValueF(4));
        Assert.Equal(100, UIShopData.GetPlaneItemPrice(4));
        // Three upgrades succeed and the fourth is refused at level 3. The three cost 600 in all,
        // leaving 400 of the 1000.
        for (int i = 0; i < 3; i++) Assert.True(UIShopData.PlaneItemLevelUp(1, 4));
        Assert.False(UIShopData.PlaneItemLevelUp(1, 4));
        Assert.Equal(400, UIShopData.Money);
        // Init reloads from PlayerPrefs. Level 3 is kept, the value has dropped from 1 to 0.7, and
        // the price reads 0 at the top level.
        UIShopData.Init();
        UIShopData.GetPlaneById(1);
        Assert.Equal(3, UIShopData.GetPlaneItemLevel(4));
        Assert.Equal(0.7f, UIShopData.GetPlaneItemValueF(4), 3);
        Assert.Equal(0, UIShopData.GetPlaneItemPrice(4));

        // With 150 coins, both an armor upgrade and buying plane 2 are refused, and neither money
        // nor ownership changes.
        UIShopData.Money = 150;
        Assert.False(UIShopData.PlaneItemLevelUp(1, 1));
        Assert.False(UIShopData.BuyShip(2));
        Assert.Equal(150, UIShopData.Money);
        Assert.Equal(0, PlayerPrefs.GetInt("2"));
        // Both lookups return fixed lists: unlocks every five levels up to 45, and 3, 6 and 9 for
        // the other.
        Assert.Equal(new[] { 5, 10, 15, 20, 25, 30, 35, 40, 45 }, UIShopData.GetLevelUnLockPlane());
        Assert.Equal(new[] { 3, 6, 9 }, UIShopData.GetLevelUpLevel());
    }
}
