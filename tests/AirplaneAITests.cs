using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AirplaneAITests
{
    static GoodsBirth Goods() { return GameObject.Find("GoodsBirth").GetComponent<GoodsBirth>(); }
    static AirplaneAI Plane(string name) { return GameObject.Find("GoodsBirth/" + name).GetComponent<AirplaneAI>(); }
    static T Get<T>(AirplaneAI ai, string field)
    {
        // A renamed or removed field makes GetField return null, so the test fails with a
        // NullReferenceException instead of an assertion.
        return (T)typeof(AirplaneAI).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ai);
    }
    static AirplaneState State(AirplaneAI ai) { return Get<AirplaneState>(ai, "mCurrentPlaneState"); }
    static float AngleTo(AirplaneAI ai, Vector3 point) { return Vector3.Angle(ai.transform.forward, point - ai.transform.position); }
    static Vector3 Player() { return GameObject.Find("WW2").transform.position; }

    static void StartBattle(int level = 1)
    {
        TestHost.Start("AirplaneAI");
        // The level is set before the first Run, because the planes are spawned within it.
        EnemyData.Level = level;
        Engine.Run(0.1f);
    }

    [Fact]
    public void SpawnsBothSidesWithTheLevelsCheckpoint()
    {
        StartBattle(3);
        GoodsBirth goods = Goods();
        Assert.Equal(3, AirplaneAI.mFriends.Count);
        Assert.Equal(5, AirplaneAI.mEnemys.Count);
        Assert.Equal(goods.mFriendList, AirplaneAI.mFriends);
        Assert.Equal(goods.mEnemyList, AirplaneAI.mEnemys);
        Assert.All(AirplaneAI.mFriends, p => Assert.True(p.GetComponent<AirplaneAI>().GetFriend()));
        Assert.All(AirplaneAI.mEnemys, p => Assert.False(p.GetComponent<AirplaneAI>().GetFriend()));
        AirplaneAI enemy = Plane("Enemy0");
        Assert.Same(goods, enemy.mGoodBirth);
        Assert.Equal(BulletBelong.Enemy, enemy.mWeaponsManager.mBulletBelong);
        Assert.Equal(BulletBelong.Player, Plane("Friend0").mWeaponsManager.mBulletBelong);
        // CHECKPOINT 3: Speed 1000 is 10 units a physics step, Health 130.
        Vector3 from = enemy.transform.position;
        Engine.Run(0.02f);
        Assert.Equal(10f, Vector3.Distance(from, enemy.transform.position), 1);
        // 129 of the 130 health leaves 1, so the plane stays up. The next point empties it. Damage
        // counts whichever side the BulletBelong names.
        enemy.BeAttack(129, BulletBelong.Enemy);
        Assert.True(enemy.gameObject.activeSelf);
        enemy.BeAttack(1, BulletBelong.Enemy);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WandersBetweenSkyTargetPoints()
    {
        StartBattle();
        // Born inside their side's spawn point, every plane wanders at once.
        Assert.All(AirplaneAI.mFriends.Concat(AirplaneAI.mEnemys), p => Assert.Equal(AirplaneState.IdleFly, State(p.GetComponent<AirplaneAI>())));
        AirplaneAI friend = Plane("Friend0");
        Transform target = friend.mSpaceTarget;
        Assert.Same(GameObject.Find("SkyTarget").transform, target.parent);
        // The target is 8000 units away and the plane faces 90 degrees off it, so the 5 s that
        // follow must cover the turn.
        friend.transform.position = target.position + new Vector3(0, 0, -8000);
        friend.transform.rotation = Quaternion.LookRotation(Vector3.right);
        Engine.Run(5f);
        Assert.True(AngleTo(friend, target.position) < 5f);
        // Past 15000 from "Zero" it heads back there, and wanders again inside 12000.
        friend.transform.position = new Vector3(20000, 500, 0);
        // One physics step is enough for the distance check to switch the target.
        Engine.Run(0.02f);
        Assert.Same(GameObject.Find("Zero").transform, friend.mSpaceTarget);
        friend.transform.position = new Vector3(11000, 500, 0);
        Engine.Run(0.02f);
        Assert.Same(target.parent, friend.mSpaceTarget.parent);
        // Flying into a "Cube" picks another point.
        target = friend.mSpaceTarget;
        GameObject cube = new GameObject("Cube");
        cube.AddComponent<BoxCollider>();
        // The cube sits 10 units straight ahead, so the plane reaches it within the next step.
        cube.transform.position = friend.transform.position + friend.transform.forward * 10;
        Engine.Run(0.02f);
        Assert.NotSame(target, friend.mSpaceTarget);
        Assert.Same(target.parent, friend.mSpaceTarget.parent);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PicksATargetOfTheOtherSideTurnsAndAttacks()
    {
        StartBattle();
        AirplaneAI friend = Plane("Friend0");
        // The first attack waits for the 30 s attack interval.
        Engine.Run(29.8f);
        // At 0.2 s before the 30 s mark the plane still wanders. The 0.2 s run after this crosses
        // the mark.
        Assert.Equal(AirplaneState.IdleFly, State(friend));
        Engine.Run(0.2f);
        GameObject target = Get<GameObject>(friend, "mAttackTarget");
        Assert.Contains(target, AirplaneAI.mEnemys);
        // At most 3000 steps of 0.02 s gives 60 s of simulated time to finish the turn.
        for (int i = 0; i < 3000 && State(friend) != AirplaneState.Attacking; i++) Engine.Run(0.02f);
        Assert.Equal(AirplaneState.Attacking, State(friend));
        Assert.True(AngleTo(friend, target.transform.position) < 5f);
        Engine.Run(0.1f);
        Assert.Contains(Engine.Roots, g => g.name == "Bullet(Clone)" && Vector3.Distance(g.transform.position, friend.transform.position) < 500);
        // A burst lasts 100 physics steps, then the plane wanders again.
        Engine.Run(2.1f);
        // A burst of 100 steps at 0.02 s is 2 s. The 0.1 s run earlier plus these 2.1 s clear it.
        Assert.Equal(AirplaneState.IdleFly, State(friend));
        Assert.Null(Get<GameObject>(friend, "mAttackTarget"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void EnemyDodgesThePlayerWithin150()
    {
        StartBattle();
        AirplaneAI enemy = Plane("Enemy0");
        // 100 units above the player is inside the 150 radius.
        enemy.transform.position = Player() + new Vector3(0, 100, 0);
        Engine.Run(0.02f);
        Assert.Equal(AirplaneState.Avoid, State(enemy));
        // The dodge lasts 10 s, then the plane wanders again.
        Engine.Run(9.5f);
        // 0.02 + 9.5 s stays under 10 s. Another 0.6 s passes it.
        Assert.Equal(AirplaneState.Avoid, State(enemy));
        Engine.Run(0.6f);
        Assert.Equal(AirplaneState.IdleFly, State(enemy));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void LocksOnToVisibleEnemiesWithin800UpToThree()
    {
        StartBattle();
        AirplaneAI[] enemies = Enumerable.Range(0, 4).Select(i => Plane("Enemy" + i)).ToArray();
        // Held in view in front of the player for the second the lock takes.
        for (int step = 0; step < 55; step++)
        {
            // Positions are reset every step because the planes keep flying. The x offsets are
            // -75, -25, 25 and 75. 55 steps make 1.1 s, just over the lock time.
            for (int i = 0; i < 4; i++) enemies[i].transform.position = Player() + new Vector3(i * 50 - 75, 0, 500);
            Engine.Run(0.02f);
        }
        // All four are in view, but no more than three lock.
        Assert.Equal(3, AirplaneAI.mCurrentLockNum);
        Assert.Equal(3, enemies.Count(e => Get<bool>(e, "bLock")));
        Transform canvas = GameObject.Find("Canvas").transform;
        Assert.Equal(4, Enumerable.Range(0, canvas.childCount).Count(i => canvas.GetChild(i).gameObject.activeSelf));
        // One out of view (behind the camera) frees its lock.
        AirplaneAI locked = enemies.First(e => Get<bool>(e, "bLock"));
        // 500 units behind the player is out of the camera's view.
        locked.transform.position = Player() - new Vector3(0, 0, 500);
        Engine.Run(0.02f);
        Assert.Equal(2, AirplaneAI.mCurrentLockNum);
        Assert.False(Get<bool>(locked, "bLock"));
        // A locked plane shot down frees its slot.
        enemies.First(e => Get<bool>(e, "bLock")).BeAttack(1000, BulletBelong.Player);
        // Shooting a locked plane down takes its slot back, from 2 to 1.
        Assert.Equal(1, AirplaneAI.mCurrentLockNum);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void KillsLeaveTheirSideAndOnlyPlayerKillsCount()
    {
        StartBattle();
        GoodsBirth goods = Goods();
        GameObject friend = Plane("Friend0").gameObject;
        friend.GetComponent<AirplaneAI>().BeAttack(1000, BulletBelong.Enemy);
        Assert.False(friend.activeSelf);
        Assert.DoesNotContain(friend, AirplaneAI.mFriends);
        Assert.DoesNotContain(friend, goods.mFriendList);
        GameObject enemy = Plane("Enemy0").gameObject;
        enemy.GetComponent<AirplaneAI>().BeAttack(1000, BulletBelong.Enemy);
        Assert.DoesNotContain(enemy, AirplaneAI.mEnemys);
        Assert.DoesNotContain(enemy, goods.mEnemyList);
        // Kills credited to BulletBelong.Enemy leave the kill count at 0.
        Assert.Equal(0, GoodsBirth.mTargetCurrentNum);
        Plane("Enemy1").BeAttack(1000, BulletBelong.Player);
        Assert.Equal(1, GoodsBirth.mTargetCurrentNum);
        // Five enemies less the two shot down leaves 3.
        Assert.Equal(3, goods.mEnemyList.Count);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CheckWinShowsTheWinWindowAtTheTarget()
    {
        StartBattle();
        const string win = "UI Root/Camera/UI/UIWinWindow(Clone)";
        for (int i = 0; i < 4; i++) Plane("Enemy" + i).BeAttack(1000, BulletBelong.Player);
        Engine.Run(0.1f);
        // Four kills out of five do not win yet.
        Assert.Null(GameObject.Find(win));
        Plane("Enemy4").BeAttack(1000, BulletBelong.Player);
        Engine.Run(0.5f);
        Assert.Equal(5, GoodsBirth.mTargetCurrentNum);
        Assert.NotNull(GameObject.Find(win));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void APlayerRocketHitsAnEnemyOnceAndIsGone()
    {
        StartBattle();
        AirplaneAI enemy = Plane("Enemy0");
        System.Func<GameObject> fire = () =>
        {
            GameObject shot = new GameObject("PlayerRocket");
            shot.AddComponent<SphereCollider>();
            shot.transform.position = enemy.transform.position + enemy.transform.forward * 10;
            Engine.Run(0.1f);
            return shot;
        };
        // Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
        // see. This is how the test checks that the rocket is gone after its hit.
        Assert.True(fire() == null);
        // Health 110 at level 1, less one rocket's 10.
        enemy.BeAttack(99, BulletBelong.Player);
        // 110 - 10 - 99 leaves 1 health.
        Assert.True(enemy.gameObject.activeSelf);
        // The rocket that empties its health shoots it down, a kill of the player's.
        fire();
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(1, GoodsBirth.mTargetCurrentNum);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WonBySteeringAndFiringTheHudCountingDown()
    {
        StartBattle();
        const string UI = "UI Root/Camera/UI/";
        List<string> counts = new List<string> { TestHost.Text(UI + "UIPlayWindow/Enemy/Count") };
        // The loop is capped at 200 lines so that a battle that is never won still ends.
        for (int i = 0; i < 200 && GameObject.Find(UI + "UIWinWindow(Clone)") == null; i++)
        {
            Host.Line(UI + "UIPlayWindow Fire");
            // Each line steers toward whichever enemy is nearest the player at that moment.
            GameObject near = AirplaneAI.mEnemys.OrderBy(e => Vector3.Distance(e.transform.position, Player())).FirstOrDefault();
            if (near) Host.Line(TestHost.KeyToward(near.transform.position));
            string count = TestHost.Text(UI + "UIPlayWindow/Enemy/Count");
            if (count != counts.Last()) counts.Add(count);
        }
        // Down from 5 to 0, a kill at a time (two may fall within one line).
        Assert.Equal("5", counts.First());
        Assert.Equal("0", counts.Last());
        // Consecutive entries always differ, so a descending order means the count only went down.
        // At least three values rule out a single jump from 5 to 0.
        Assert.True(counts.Count >= 3 && counts.Select(int.Parse).SequenceEqual(counts.Select(int.Parse).OrderByDescending(c => c)));
        Assert.Equal("5", TestHost.Text(UI + "UIWinWindow(Clone)/Kill/Value"));
        Assert.Equal(TestHost.Text(UI + "UIWinWindow(Clone)/Money/Value"), UIShopData.Money.ToString());
        Assert.Empty(Engine.Exceptions);
    }
}
