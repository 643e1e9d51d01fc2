using UnityEngine;

// The battle scene "Classic": NewEnemy's waves of EnemyAi planes against the player's plane on
// MoveParent, the HUD and its aids, and scene dressing carrying the effect scripts.
public static partial class Scenes
{
    static void BuildClassic()
    {
        DbManager();
        // First, so its Start has counted the level's enemies when the HUD's Start shows them.
        GameObject spawner = Obj("NewEnemy");
        spawner.AddComponent<NewEnemy>().m_enemy = Resources.Load("Prefab/Enemy/Enemy") as GameObject;
        Obj("enemy");

        GameObject ui = UiRoot();
        GameObject hud = Prefab("Prefab/UI/UIPlayWindow", "UIPlayWindow", ui);

        // The battle's middle; the plane turns back to it from the edge.
        GameObject zero = Obj("Zero", null, new Vector3(0, 300, 0));

        // The player: Move flies MoveParent; WW2 takes the hits and carries the plane's model.
        GameObject moveParent = Obj("MoveParent", null, new Vector3(0, 300, 0));
        GameObject ww2 = Obj("WW2", moveParent);
        ww2.tag = "Player";
        BoxCollider body = ww2.AddComponent<BoxCollider>();
        body.isTrigger = true;
        body.size = new Vector3(12, 4, 10);
        GameObject smoke1 = Obj("Smoke1", ww2, new Vector3(0, 0, -4));
        GameObject smoke2 = Obj("Smoke2", ww2, new Vector3(0, 0, -4));
        smoke1.SetActive(false);
        smoke2.SetActive(false);
        GameObject camera = Obj("FlightCamera", moveParent, new Vector3(0, 6, -25));
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        Move move = moveParent.AddComponent<Move>();
        FlightOnHit hit = ww2.AddComponent<FlightOnHit>();
        hit.m_logic = move;
        hit.mSmoke1 = smoke1;
        hit.mSmoke2 = smoke2;
        hit.m_playwindow = hud.GetComponent<UIPlayWindow>();
        HealthManager health = ww2.AddComponent<HealthManager>();
        health.mHit = hit;
        health.mBulletBelong = BulletBelong.Player;

        // Speed lines streaming past the camera: TrailManager copies its (hidden) templates.
        GameObject trails = Obj("SpeedTrail", camera, new Vector3(0, 0, 200));
        TrailManager trailManager = trails.AddComponent<TrailManager>();
        foreach (Vector3 pos in new Vector3[] { new Vector3(-15, 5, 0), new Vector3(15, -5, 0) })
        {
            GameObject template = Obj("trail", trails, pos);
            template.AddComponent<SpeedTrail>();
            template.SetActive(false);
            trailManager.m_TrailList.Add(template);
        }

        // Spawn points: a wave takes one each, all of them more than 200 from the player.
        GameObject sky = Obj("SkyTarget");
        Vector3[] points = {
            new Vector3(1000, 300, 0), new Vector3(-1000, 300, 0), new Vector3(0, 300, 1000), new Vector3(0, 300, -1000),
            new Vector3(700, 400, 700), new Vector3(-700, 400, 700), new Vector3(700, 200, -700), new Vector3(-700, 200, -700) };
        for (int i = 0; i < points.Length; i++)
        {
            Obj("T" + (i + 1), sky, points[i]);
        }

        // Scenery: touching anything tagged "Scene" is fatal; the edge ("bianyuan") turns the
        // plane back; the balloon is a target that blows up.
        GameObject scene = Obj("Scene");
        Obj("ship", scene);
        GameObject carrier = Obj("carrier", scene, new Vector3(0, 0, 800));
        carrier.tag = "Scene";
        carrier.AddComponent<BoxCollider>().size = new Vector3(60, 30, 300);
        ShipRotation bob = carrier.AddComponent<ShipRotation>();
        bob.m_ChangePY = 0.01f;
        bob.m_ChangeRX = 0.3f;
        bob.m_ChangeRZ = 0.5f;
        Obj("radar", carrier, new Vector3(0, 25, 0)).AddComponent<Rotate>();
        // The edge: six walls round the battle area, 12000 across and 3000 high.
        foreach (Vector3 face in new Vector3[] { Vector3.right, Vector3.left, Vector3.up, Vector3.down, Vector3.forward, Vector3.back })
        {
            BoxCollider edge = Obj("bianyuan", scene, new Vector3(0, 1500, 0) + Vector3.Scale(face, new Vector3(6000, 1500, 6000))).AddComponent<BoxCollider>();
            edge.isTrigger = true;
            edge.size = new Vector3(face.x != 0 ? 10 : 12000, face.y != 0 ? 10 : 3000, face.z != 0 ? 10 : 12000);
        }
        GameObject balloon = Obj("balloon", scene, new Vector3(200, 280, 600));
        balloon.AddComponent<SphereCollider>().radius = 10;
        DamageManager balloonDamage = balloon.AddComponent<DamageManager>();
        balloonDamage.HP = 100;
        balloonDamage.HitSound = new AudioClip[0];
        balloonDamage.Effect = Resources.Load("Prefab/Player/Explosion_08") as GameObject;

        GameObject sun = Obj("Sun", null, new Vector3(0, 3000, -3000));
        sun.AddComponent<Light>();
        LightRotate orbit = sun.AddComponent<LightRotate>();
        orbit.m_target = zero.transform;
        orbit.m_RotateY = 1;
        RenderSettingPrefab render = Obj("RenderSetting").AddComponent<RenderSettingPrefab>();
        render.m_fog = true;
        render.m_fogColor = new Color(0.7f, 0.8f, 0.9f, 1);
        render.m_fogMode = FogMode.Linear;
        render.m_fogStartDistance = 500;
        render.m_fogEndDistance = 3000;
        render.m_ambientLight = new Color(0.5f, 0.5f, 0.5f, 1);

        // HUD aids: the crosshair where the guns' shots land, a blinking scope ring, and the arrow
        // toward an enemy off screen.
        GameObject attackPoint = Obj("AttackPoint");
        GUITexture crosshair = attackPoint.AddComponent<GUITexture>();
        crosshair.pixelInset = new Rect(-16, -16, 32, 32);
        attackPoint.AddComponent<RealAttackPoint>().mtex = crosshair;
        GameObject scope = Obj("Scope", null, new Vector3(0.5f, 0.5f, 0));
        scope.AddComponent<GUITexture>().pixelInset = new Rect(-64, -64, 128, 128);
        scope.AddComponent<CheckScreen>().m_ChangeAlpha = true;
        ShowDirectionArrow arrow = Obj("DirectionArrow").AddComponent<ShowDirectionArrow>();
        arrow.ArrowParent = hud.transform.FindChild("ArrowParent").gameObject;
        arrow.MyUICamera = ui.transform.parent.GetComponent<Camera>();
        Obj("FPS").AddComponent<ShowFPS>();
    }
}
