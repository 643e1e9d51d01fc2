using UnityEngine;
using SimpleSQL;

/// <summary>
/// Builds each scene's objects the way its scene file would: the root objects the scripts find by
/// name, their components and inspector fields.
/// </summary>
public static partial class Scenes
{
    /// <summary>The time page the menu's MainLogic reads (set by the host to the local replacement).</summary>
    public static string TimeUrl;

    public static bool Build(string name)
    {
        switch (name)
        {
            case "Sence_Menu": BuildMenu(); return true;
            case "guide": BuildGuide(); return true;
            case "Classic": BuildClassic(); return true;
            case "AirplaneAI": BuildAirplaneAI(); return true;
        }
        return false;
    }

    public static GameObject Obj(string name, GameObject parent = null, Vector3? localPos = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (localPos.HasValue) go.transform.localPosition = localPos.Value;
        return go;
    }

    /// <summary>A prefab placed in the scene under the given name.</summary>
    public static GameObject Prefab(string resourcePath, string name, GameObject parent = null)
    {
        GameObject go = (GameObject)Object.Instantiate(Resources.Load(resourcePath));
        go.name = name;
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>"DBManager": SimpleQuery holding the SimpleSQLManager of the game database script.</summary>
    public static void DbManager()
    {
        GameObject db = Obj("DBManager");
        SimpleSQLManager manager = db.AddComponent<SimpleSQLManager>();
        manager.databaseFile = (TextAsset)Resources.Load("Database/game");
        db.AddComponent<SimpleQuery>().dbManager = manager;
    }

    /// <summary>"UI Root/Camera/UI", the NGUI root the windows are created under; returns "UI".</summary>
    public static GameObject UiRoot()
    {
        GameObject root = Obj("UI Root");
        root.AddComponent<UIRoot>().manualHeight = 720;
        GameObject camera = Obj("Camera", root);
        camera.AddComponent<Camera>();
        return Obj("UI", camera);
    }
}
