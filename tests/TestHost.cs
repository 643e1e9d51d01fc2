using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts scenes as the start does, each test on a fresh engine, fresh static state of the game and
/// the stand-ins, and its own saved profile.
/// </summary>
public static class TestHost
{
    static TimeServer.TimeServer s_Server;
    static Dictionary<FieldInfo, object> s_Statics;
    public static string DataPath;

    /// <summary>The app's first start with a new profile.</summary>
    public static void Start(string scene, string timeUrl = null)
    {
        DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Restart(scene, timeUrl);
    }

    /// <summary>The app started again: everything in memory is new, the saved profile is kept.</summary>
    public static void Restart(string scene, string timeUrl = null)
    {
        Engine.Reset();
        ResetStatics();
        Application.persistentDataPath = DataPath;
        Screen.width = 1280;
        Screen.height = 720;
        if (s_Server == null) s_Server = TimeServer.TimeServer.Start();
        Scenes.TimeUrl = timeUrl ?? s_Server.Url;
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene(scene);
    }

    /// <summary>A button click as the start sends it; fails the test when an object is missing.</summary>
    public static void Click(string path, string method, string argPath = null)
    {
        string error = Host.Send(path, method, argPath);
        Assert.True(error == null, error);
    }

    public static string Text(string path) { return GameObject.Find(path).GetComponent<UILabel>().text; }

    /// <summary>The line a player types to turn the battle plane toward the point: an arrow key held for 3 s.</summary>
    public static string KeyToward(Vector3 point)
    {
        Vector3 local = GameObject.Find("MoveParent").transform.InverseTransformPoint(point);
        if (local.z < 0 || Mathf.Abs(local.x) > Mathf.Abs(local.y)) return local.x > 0 ? "key RightArrow" : "key LeftArrow";
        return local.y > 0 ? "key UpArrow" : "key DownArrow";
    }

    /// <summary>Static fields of the game and stand-in types go back to their values at first use.</summary>
    static void ResetStatics()
    {
        List<Type> types = new List<Type>();
        foreach (Assembly a in new[] { typeof(MainLogic).Assembly, typeof(UIRoot).Assembly })
        {
            foreach (Type t in a.GetTypes())
            {
                if (!t.ContainsGenericParameters && t.Namespace != "TimeServer") types.Add(t);
            }
        }
        bool first = s_Statics == null;
        if (first) s_Statics = new Dictionary<FieldInfo, object>();
        foreach (Type t in types)
        {
            if (first) RuntimeHelpers.RunClassConstructor(t.TypeHandle);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsLiteral) continue;
                if (first) s_Statics[f] = f.GetValue(null);
                object value = s_Statics[f];
                MethodInfo clear = value is IEnumerable && !(value is Array) && !(value is string) ? value.GetType().GetMethod("Clear", Type.EmptyTypes) : null;
                if (clear != null) clear.Invoke(value, null);
                if (!f.IsInitOnly) f.SetValue(null, value);
            }
        }
    }
}
