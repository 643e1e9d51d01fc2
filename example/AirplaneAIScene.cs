using UnityEngine;

// The "AirplaneAI" scene: GoodsBirth spawning friendly and enemy AirplaneAI planes, and the objects
// those planes find by name.
public static partial class Scenes
{
    static void BuildAirplaneAI()
    {
        DbManager();
        UiRoot();

        // Wander waypoints: every direct child of SkyTarget.
        GameObject sky = Obj("SkyTarget");
        Obj("T1", sky, new Vector3(3000, 500, 3000));
        Obj("T2", sky, new Vector3(-3000, 800, 3000));
        Obj("T3", sky, new Vector3(-3000, 500, -3000));
        Obj("T4", sky, new Vector3(3000, 800, -3000));
        Obj("Zero");
        Obj("Canvas");

        // The player: Move on MoveParent flies WW2 (Move puts the battle plane's model in it) and
        // the camera; the win window rates the battle with it.
        GameObject moveParent = Obj("MoveParent");
        Obj("WW2", moveParent).AddComponent<BoxCollider>().isTrigger = true;
        GameObject camera = Obj("FlightCamera", moveParent, new Vector3(0, 5, -20));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        moveParent.AddComponent<Move>();

        // The spawner, with the two spawn points; each is a trigger, round the line of its side's
        // planes, that turns them from flying forward to wandering.
        GameObject birth = Obj("GoodsBirth");
        GameObject friendPos = Obj("FriendPos", birth, new Vector3(-2000, 300, 0));
        friendPos.transform.rotation = Quaternion.LookRotation(Vector3.right);
        GameObject enemyPos = Obj("EnemyPos", birth, new Vector3(2000, 300, 0));
        enemyPos.transform.rotation = Quaternion.LookRotation(Vector3.left);
        foreach (GameObject pos in new GameObject[] { friendPos, enemyPos })
        {
            SphereCollider trigger = pos.AddComponent<SphereCollider>();
            trigger.isTrigger = true;
            trigger.radius = 500;
        }
        GoodsBirth goods = birth.AddComponent<GoodsBirth>();
        goods.mPlane = Resources.Load("Prefab/Player/AirplaneAI") as GameObject;
        goods.mFriendPos = friendPos.transform;
        goods.mEnemyPos = enemyPos.transform;
        goods.mFriendNum = 3;
        goods.mEnemyNum = 5;
        Obj("FPS").AddComponent<ShowFPS>();
        // After the spawner, so its Start has counted the enemies when the HUD's Start shows them.
        Prefab("Prefab/UI/UIPlayWindow", "UIPlayWindow", GameObject.Find("UI Root/Camera/UI"));
    }
}
