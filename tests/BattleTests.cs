using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BattleTests
{
    const string UI = "UI Root/Camera/UI/", Hud = UI + "UIPlayWindow", Win = UI + "UIWinWindow(Clone)";

    // The level and plane the level select and shop would have saved.
    static void StartBattle(int level = 1, int ship = 1)
    {
        TestHost.Start("Classic");
        EnemyData.Level = level;
        PlayerPrefs.SetInt("BattleShip", ship);
        PlayerPrefs.SetInt("Level" + level, 0);
        PlayerPrefs.SetInt("Level" + (level + 1), -1);
        Engine.Run(0.02f);
    }

    static GameObject Player() { return GameObject.Find("MoveParent/WW2"); }
    static FlightOnHit Hit() { return Player().GetComponent<FlightOnHit>(); }
    static List<GameObject> Enemies() { return Children("enemy").Select(t => t.gameObject).ToList(); }
    static IEnumerable<Transform> Children(string path) { return GameObject.Find(path).transform.Cast<Transform>(); }
    static List<GameObject> Active() { return Enemies().Where(e => e.activeSelf).ToList(); }
    static void Kill(GameObject e) { e.GetComponent<HealthManager>().BeAttacked(10000, BulletBelong.Player); }
    // Puts an enemy right in front of the player, facing the given way.
    static Transform Place(GameObject e, float ahead, Vector3 facing)
    {
        Transform p = Player().transform;
        e.transform.position = p.position + p.forward * ahead;
        e.transform.rotation = Quaternion.LookRotation(facing);
        return e.transform;
    }

    static float AngleToPlayer(GameObject e) { return Vector3.Angle(e.transform.forward, Player().transform.position - e.transform.position); }

    static void RunUntil(System.Func<bool> done, float max) { for (float t = 0; t < max && !done(); t += 0.02f) Engine.Run(0.02f); }

    [Fact]
    public void WavesSpawnOnTimeFarFromThePlayerFiveActiveRestQueued()
    {
        StartBattle();
        Assert.Equal(8, NewEnemy.m_daycount);
        Assert.Equal("8", TestHost.Text(Hud + "/Enemy/Count"));
        Engine.Run(0.9f);
        Assert.Empty(Enemies());
        RunUntil(() => Enemies().Count > 0, 0.3f); // spawned this frame, not moved yet
        List<Vector3> points = Children("SkyTarget").Select(t => t.position).ToList();
        Assert.Equal(4, Enemies().Count);
        Assert.Equal(2, Enemies().Count(e => e.name == "11"));
        List<Vector3> used = Enemies().Select(e => e.transform.position - new Vector3(0, 0, 20)).ToList();
        Assert.All(used, p => Assert.Contains(p, points));
        Assert.All(used, p => Assert.True(Vector3.Distance(p, Player().transform.position) >= 200));
        // The second wave 15 s later: 8 planes, five of them flying.
        Engine.Run(14.7f);
        Assert.Equal(4, Enemies().Count);
        Engine.Run(0.4f);
        Assert.Equal(8, Enemies().Count);
        Assert.Equal(5, Active().Count);
        GameObject queued = Enemies().First(e => !e.activeSelf);
        Kill(Active()[0]);
        Assert.True(queued.activeSelf);
        Assert.Equal(5, Active().Count);
        Assert.Equal(1, NewEnemy.m_Count);
        Assert.Equal("7", TestHost.Text(Hud + "/Enemy/Count"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EnemyPlanesChaseFireWhenThePlayerIsAheadAndDie()
    {
        StartBattle();
        Engine.Run(1.1f);
        GameObject raider = Enemies().First(e => e.name == "11");
        EnemyAi ai = raider.GetComponent<EnemyAi>();
        foreach (GameObject other in Enemies().Where(e => e != raider)) other.transform.position += Vector3.down * 20000;
        // Raider: Armor 100 × level 1's HealthAddition 1.05.
        Assert.Equal(105f, ai.mTotalHealth, 3);
        Assert.True(ai.bEnbleBallistics && !ai.bEnbleLaser && !ai.bEnbleMissile);
        // It turns after the player at its RotationSpeed, 40 degrees a second.
        Place(raider, 2000, Vector3.right);
        Engine.Run(0.6f);
        float before = AngleToPlayer(raider);
        Engine.Run(1f);
        Assert.InRange(before - AngleToPlayer(raider), 25, 45);
        Engine.Run(2f);
        Assert.InRange(AngleToPlayer(raider), 0, 5);
        // The player ahead (in its CheckForwardAttack volume) makes it fire; its gun hits the player.
        Place(raider, 300, -Player().transform.forward);
        Engine.Run(0.1f);
        Assert.Contains(Engine.Roots, g => g.name == "Bullet(Clone)");
        Engine.Run(0.2f);
        // Damage 5 × AttackAddition 1.05 × the level's 1, truncated.
        Assert.Equal(995f, Hit().m_Health);
        // The player right ahead (in its CheckForward volume): it breaks off.
        Place(raider, 60, -Player().transform.forward);
        Engine.Run(0.5f);
        Assert.True(AngleToPlayer(raider) > 30);
        // Dies at 0 health; enemy shots do not hurt it.
        raider.GetComponent<HealthManager>().BeAttacked(104, BulletBelong.Player);
        raider.GetComponent<HealthManager>().BeAttacked(50, BulletBelong.Enemy);
        Assert.True(raider.activeSelf);
        raider.GetComponent<HealthManager>().BeAttacked(1, BulletBelong.Player);
        Assert.False(raider.activeSelf);
        Assert.Equal(1, NewEnemy.m_Count);
        Assert.DoesNotContain(ai, EnemyAi.mEnemyScritp);
        Assert.Empty(Engine.Exceptions);
    }

    static UIPlayWindow PlayWindow() { return GameObject.Find(Hud).GetComponent<UIPlayWindow>(); }
    static bool Shown(string window) { return GameObject.Find(UI + window + "(Clone)") != null; }

    [Fact]
    public void LevelOneIsWonBySteeringAndFiring()
    {
        StartBattle(1, 2);
        // A player fires and turns toward the nearest enemy, a line at a time, as at the start.
        for (int i = 0; i < 100 && !Shown("UIWinWindow") && !Shown("UIFailWindow"); i++)
        {
            Host.Line(Hud + " Fire");
            GameObject near = Active().OrderBy(e => Vector3.Distance(e.transform.position, Player().transform.position)).FirstOrDefault();
            if (near) Host.Line(TestHost.KeyToward(near.transform.position));
        }
        string screen = Host.Screen();
        Assert.Contains("Kill\n          Label: \"Kills\"\n          Value: \"8\"", screen.Replace("\r", ""));
        // Stars from the armor left; coins paid and saved; level 2 opens.
        float left = GameObject.Find("MoveParent").GetComponent<Move>().GetResultStar();
        int stars = left >= 0.7f ? 3 : left >= 0.4f ? 2 : 1;
        Assert.Equal(stars, PlayerPrefs.GetInt("Level1"));
        Assert.Contains("Star" + stars, screen);
        Assert.DoesNotContain("Star" + (stars + 1), screen);
        Assert.Equal(TestHost.Text(Win + "/Money/Value"), UIShopData.Money.ToString());
        Assert.True(UIShopData.Money > 0);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Host.Line(Win + " Closed");
        Assert.Equal("Sence_Menu", Application.loadedLevelName);
        Assert.Empty(Engine.Exceptions);
    }

    // Wins the level with the given armor left, after the saved stars of an earlier clear.
    static int Reward(int level, float armorLeft, int starsBefore)
    {
        StartBattle(level);
        PlayWindow().bWudi = true;
        PlayerPrefs.SetInt("Level" + level, starsBefore);
        Hit().m_Health = Hit().mTotalHealth * armorLeft;
        Engine.Run(16.2f);
        while (Active().Count > 0) Kill(Active()[0]);
        Engine.Run(0.1f);
        return UIShopData.Money;
    }

    [Fact]
    public void CoinsByFirstClearFractionsAndReplayMoney()
    {
        Assert.Equal(88, Reward(1, 0.5f, 0));      // 2 stars at once: 0.8 of 110
        string screen = Host.Screen();
        Assert.Contains("Star2", screen);
        Assert.DoesNotContain("Star3", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(22, Reward(1, 0.9f, 2));      // 2 -> 3 stars: 0.2 of 110
        Assert.Equal(21, Reward(1, 0.2f, 3));      // no better: ReplayMoney 20 + 1
        Assert.Equal(3, PlayerPrefs.GetInt("Level1"));
        // Level 5's first clear opens a plane: the info window, then the menu.
        Reward(5, 1f, 0);
        TestHost.Click(Win, "Closed");
        Engine.Run(0.1f);
        Assert.True(GameObject.Find(UI + "UIInfoWindow(Clone)/Flight").activeSelf);
        TestHost.Click(UI + "UIInfoWindow(Clone)", "Closed");
        Engine.Run(0.1f);
        Assert.Equal("Sence_Menu", Application.loadedLevelName);
    }

    [Fact]
    public void IdlePlayerIsRammedShotSmokesDiesAndFails()
    {
        // Level 20's enemies hit twice as hard as level 1's.
        StartBattle(20);
        Assert.Equal(1000f, Hit().mTotalHealth);
        // Invincible (bWudi), a ram still costs 2 armor and shakes the camera.
        PlayWindow().bWudi = true;
        Engine.Run(1.1f);
        Place(Active()[0], 0, Player().transform.forward);
        Engine.Run(0.04f);
        Assert.Equal(998f, Hit().m_Health);
        Assert.NotEqual(new Vector3(0, 6, -25), GameObject.Find("MoveParent/FlightCamera").transform.localPosition);
        PlayWindow().bWudi = false;
        // Flying on, it is shot: the red flash, smoke at 60% and 30%, then death and the fail window.
        bool flash = false;
        float smoke1At = -1, smoke2At = -1;
        FlightOnHit hit = Hit();
        for (int i = 0; i < 6000 && hit.gameObject.activeSelf; i++)
        {
            Engine.Run(0.02f);
            flash |= GameObject.Find(Hud + "/RedBlood") != null;
            if (smoke1At < 0 && hit.mSmoke1.activeSelf) smoke1At = hit.m_Health / hit.mTotalHealth;
            if (smoke2At < 0 && hit.mSmoke2.activeSelf) smoke2At = hit.m_Health / hit.mTotalHealth;
        }
        Assert.True(flash);
        Assert.InRange(smoke1At, 0.5f, 0.6f);
        Assert.InRange(smoke2At, 0.2f, 0.3f);
        Assert.Null(GameObject.Find(Hud + "/Controls"));
        Assert.False(GameObject.Find("MoveParent").GetComponent<Move>().enabled);
        // The wreck eases toward a 30-degree pitch.
        Engine.Run(1f);
        Transform wreck = Engine.Roots.First(g => g.name == "WW2jp_Deadnoplane(Clone)").transform;
        Assert.True(Quaternion.Angle(wreck.rotation, Quaternion.Euler(30, 0, 0)) < 1f);
        Host.Line("key None");
        Assert.True(Shown("UIFailWindow"));
        Host.Line(UI + "UIFailWindow(Clone) Closed " + UI + "UIFailWindow(Clone)/Close");
        Assert.Equal("Sence_Menu", Application.loadedLevelName);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void HeldArrowKeysSteerAndTheEdgeTurnsThePlaneBack()
    {
        StartBattle();
        PlayWindow().bWudi = true;
        Transform plane = GameObject.Find("MoveParent").transform;
        // Left held: a quarter turn in 1.5 s, the way back in 3 s; up held: a half loop.
        Host.Click("key LeftArrow");
        Engine.Run(1.5f);
        Assert.True(plane.forward.x < -0.95f);
        Engine.Run(1.5f);
        Input.ReleaseKeys();
        float y = plane.position.y;
        Host.Line("key UpArrow");
        Assert.True(plane.position.y > y + 200);
        Vector3 heading = plane.forward;
        Host.Line("key None");
        Assert.True(Vector3.Angle(heading, plane.forward) < 0.1f);
        // At the edge 6000 away it turns back toward the middle on its own, whatever is held.
        plane.position = new Vector3(0, 300, 5900);
        plane.rotation = Quaternion.identity;
        Host.Click("key RightArrow");
        Engine.Run(2f);
        Assert.True(plane.forward.z < -0.5f);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WeaponsPickedInTheHangarArmEachBattlePlane()
    {
        // On a new profile: a gun for Swallow, then Falcon shown and a missile for it.
        TestHost.Start("Sence_Menu");
        Engine.Run(2f);
        const string Shop = UI + "UIShopWindow(Clone)", Picker = Shop + "/Buttom/Weapon";
        TestHost.Click(UI + "UIMenuWindow(Clone)", "OpenShop");
        Engine.Run(0.6f);
        Assert.Equal("Heavy Cannon", TestHost.Text(Picker + "/Grid/w4/Label"));
        TestHost.Click(Picker, "ChangeWeapons", Picker + "/Grid/w4");
        TestHost.Click(Shop, "Next");
        Engine.Run(1.5f);
        Assert.Equal("Falcon", TestHost.Text(Shop + "/Top/Name"));
        TestHost.Click(Picker, "ChangeWeapons", Picker + "/Grid/w5");
        Assert.Empty(Engine.Exceptions);
        // Started again, each chosen in the menu and flown: its pick, its other slots' stock weapons.
        foreach (var (key, plane, ids) in new[] { ("F1", "Swallow", new[] { 4, 0, 3 }), ("F2", "Falcon", new[] { 1, 2, 5 }) })
        {
            TestHost.Restart("Sence_Menu");
            Engine.Run(0.1f);
            Assert.Null(Host.Click("key " + key));
            Engine.Run(0.1f);
            TestHost.Restart("Classic");
            Engine.Run(0.02f);
            WeaponPos pos = GameObject.Find("MoveParent/WW2/" + plane).GetComponent<WeaponPos>();
            Assert.Equal(ids, new[] { pos.mBallisticType.Id, pos.mLaserType == null ? 0 : pos.mLaserType.Id, pos.mMissileType.Id });
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void EffectsAndHudAidsRunOverTime()
    {
        StartBattle();
        PlayWindow().bWudi = true;
        Transform model = GameObject.Find("MoveParent/WW2/Swallow").transform;
        Transform sun = GameObject.Find("Sun").transform, carrier = GameObject.Find("Scene/carrier").transform;
        Vector3 sunAt = sun.position, carrierAt = carrier.position;
        // Shooting the balloon: muzzle flashes hiding again, damage, an explosion.
        GameObject.Find("MoveParent").transform.LookAt(GameObject.Find("Scene/balloon").transform);
        TestHost.Click(Hud, "Fire");
        Engine.Run(0.04f);
        Assert.True(model.FindChild("Z1/fire").gameObject.activeSelf);
        Engine.Run(0.6f);
        Assert.True(GameObject.Find("Scene/balloon").GetComponent<DamageManager>().HP <= 0);
        Assert.True(Engine.Roots.First(g => g.name == "Explosion_08(Clone)").GetComponent<Light>().intensity < 4);
        Engine.Run(0.5f);
        Assert.False(model.FindChild("Z1/fire").gameObject.activeSelf);
        Assert.False(model.FindChild("laser ready").gameObject.activeSelf);
        Assert.Equal(3000f, RenderSettings.fogEndDistance);
        // Spins, bobbing and the sun's orbit.
        Assert.NotEqual(0f, model.FindChild("propeller").localEulerAngles.z);
        Assert.NotEqual(carrierAt.y, carrier.position.y);
        Assert.NotEqual(sunAt, sun.position);
        // Speed lines fly past and are gone after 5 s.
        const string trails = "MoveParent/FlightCamera/SpeedTrail";
        GameObject line = Children(trails).First(t => t.gameObject.activeSelf).gameObject;
        float z = line.transform.localPosition.z;
        Engine.Run(0.1f);
        Assert.True(line.transform.localPosition.z < z - 200);
        Engine.Run(5f);
        Assert.True(line == null);
        Assert.False(Engine.Roots.Any(g => g.name == "Explosion_08(Clone)"));
        // The crosshair: red on an enemy in the line of fire.
        GUITexture crosshair = GameObject.Find("AttackPoint").GetComponent<GUITexture>();
        Assert.InRange(crosshair.transform.localPosition.x, 0.45f, 0.55f);
        Transform player = Player().transform;
        foreach (GameObject e in Active()) Place(e, 300, player.forward).position += player.up * 7;
        Engine.Run(0.06f);
        Assert.Equal(Color.red, crosshair.color);
        // The arrow shows for an enemy behind, hides for one in view.
        foreach (GameObject e in Active()) Place(e, -500, player.forward);
        Engine.Run(0.04f);
        Assert.True(GameObject.Find(Hud + "/ArrowParent/Arrow").activeSelf);
        List<GameObject> ahead = Active();
        for (int i = 0; i < ahead.Count; i++) Place(ahead[i], 500 + 200 * i, player.forward);
        Engine.Run(0.04f);
        Assert.Null(GameObject.Find(Hud + "/ArrowParent/Arrow"));
        // The arrow's enemy shot down, it points at the nearest other.
        Kill(ShowDirectionArrow.mTargetArrow);
        Engine.Run(0.04f);
        Assert.Same(NewEnemy.m_EnemyList.OrderBy(e => Vector3.Distance(e.transform.position, player.position)).First(), ShowDirectionArrow.mTargetArrow);
        // The frame rate is drawn.
        Assert.Contains("GUI: \"50\"", Host.Screen());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WaveRuleShareRoundsUp()
    {
        StartBattle();
        NewEnemy spawner = GameObject.Find("NewEnemy").GetComponent<NewEnemy>();
        BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
        MethodInfo format = typeof(NewEnemy).GetMethod("FormatEnemyGroup", flags);
        object group = format.Invoke(spawner, new object[] { "11,30,12,70" });
        MethodInfo refresh = typeof(NewEnemy).GetMethods(flags).First(m => m.Name == "RefreshEnemy" && m.GetParameters().Length == 11);
        // 30% and 70% of 5 planes: 1.5 and 3.5 round up to 2 and 4, but the wave stops at its 5.
        refresh.Invoke(spawner, new object[] { 5, group, 1f, 1f, 0, 0f, 0f, 0, 20, 1f, new PlaneAIParameter() });
        Assert.Equal(2, Enemies().Count(e => e.name == "11"));
        Assert.Equal(3, Enemies().Count(e => e.name == "12"));
        Assert.Equal(5, Active().Count);
        // A last pair of one digit each is read too.
        Dictionary<int, EnemyGroup> pairs = (Dictionary<int, EnemyGroup>)format.Invoke(spawner, new object[] { "11,95,2,5" });
        Assert.Equal(new[] { 2, 5 }, new[] { pairs[2].EnemyId, pairs[2].EnemyOdd });
        // A wave larger than the 8 points, the player at one of them: far points first, then the
        // near one, then all of them again.
        Vector3 near = GameObject.Find("SkyTarget/T1").transform.position;
        GameObject.Find("MoveParent").transform.position = near;
        refresh.Invoke(spawner, new object[] { 10, format.Invoke(spawner, new object[] { "11,100" }), 1f, 1f, 0, 0f, 0f, 0, 20, 1f, new PlaneAIParameter() });
        Assert.Equal(15, Enemies().Count);
        Assert.Equal(1, Enemies().Skip(5).Count(e => e.transform.position == near + new Vector3(0, 0, 20)));
        Assert.Empty(Engine.Exceptions);
    }
}
