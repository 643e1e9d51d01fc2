using UnityEngine;

// The menu scene "Sence_Menu" (MainLogic's start, the menu windows over the shop's planes) and the
// "guide" scene (UIGuide's panels, then back to the menu).
public static partial class Scenes
{
    static void BuildMenu()
    {
        UiRoot();
        DbManager();

        // The shop lines its planes up along x under PlaneList and slides the chosen one to
        // x = 22.4, where the shop camera turns around RotationPosObj.
        Obj("PlaneList");
        Obj("CameraPos");
        GameObject centre = Obj("RotationPosObj", null, new Vector3(22.4f, 0, 0));

        // The camera's three stops: 1 menu, 2 level select, 3 shop.
        GameObject p1 = CameraPoint("MenuPoint", new Vector3(80, 20, -120), centre);
        GameObject p2 = CameraPoint("LevelPoint", new Vector3(22.4f, 150, -200), centre);
        GameObject p3 = CameraPoint("ShopPoint", new Vector3(22.4f, 10, -60), centre);

        GameObject moveParent = Obj("MoveParent", null, p1.transform.position);
        moveParent.transform.rotation = p1.transform.rotation;
        GameObject camera = Obj("FlightCamera", moveParent);
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        MainCameraMove move = moveParent.AddComponent<MainCameraMove>();
        move.m_p1 = p1.transform;
        move.m_p2 = p2.transform;
        move.m_p3 = p3.transform;

        GameObject main = Obj("MainLogic");
        MainLogic logic = main.AddComponent<MainLogic>();
        logic.timeURL = TimeUrl;
        main.AddComponent<CheckQuit>();
    }

    static GameObject CameraPoint(string name, Vector3 position, GameObject target)
    {
        GameObject point = Obj(name, null, position);
        point.transform.rotation = Quaternion.LookRotation(target.transform.position - position);
        return point;
    }

    static void BuildGuide()
    {
        UiRoot();
        GameObject guide = Obj("Guide", GameObject.Find("UI Root/Camera/UI"));
        string[] texts = {
            "Drag the stick to steer your plane.",
            "Tap the weapon buttons to fire guns, laser and missiles.",
            "Shoot down every wave to clear the level and earn coins." };
        GameObject[] panels = new GameObject[texts.Length];
        for (int i = 0; i < texts.Length; i++)
        {
            panels[i] = Obj((i + 1).ToString(), guide);
            panels[i].AddComponent<UIPanel>();
            Obj("Label", panels[i]).AddComponent<UILabel>().text = texts[i];
        }
        guide.AddComponent<UIGuide>().mGuideObj = panels;
    }
}
