using System.Text;
using UnityEngine;

/// <summary>Stands in for the touch screen: clicks sent as NGUI sends them, and the screen as text.</summary>
public static class Host
{
    /// <summary>One line of input: the click or key, then 3 s of game time, then the screen.</summary>
    public static string Line(string line)
    {
        string error = Click(line);
        Engine.Run(3f);
        Input.ReleaseKeys();
        return (error != null ? error + "\n" : "") + Screen();
    }

    /// <summary>
    /// Parses "object path" "Method" ["argument object path"]; paths may hold spaces, so the method is
    /// the word after the longest prefix that names an active object.
    /// </summary>
    public static string Click(string line)
    {
        string[] words = line.Trim().Split(' ');
        // "key F2" presses a key of the device's keyboard for one frame; "key LeftArrow" holds it
        // until the line's time has passed (Program releases it).
        KeyCode key;
        if (words.Length == 2 && words[0] == "key" && System.Enum.TryParse(words[1], out key))
        {
            if (key == KeyCode.Escape || key >= KeyCode.F1 && key <= KeyCode.F11) Input.PressKey(key);
            else Input.HoldKey(key);
            return null;
        }
        for (int i = words.Length - 1; i >= 1; i--)
        {
            string path = string.Join(" ", words, 0, i);
            if (GameObject.Find(path) == null) continue;
            string arg = i + 1 < words.Length ? string.Join(" ", words, i + 1, words.Length - i - 1) : null;
            return Send(path, words[i], arg);
        }
        return "No active object in: " + line;
    }

    /// <summary>A button click: the method is sent to the target with the button's object as argument.</summary>
    public static string Send(string path, string method, string argPath = null)
    {
        GameObject target = GameObject.Find(path);
        if (target == null) return "No active object " + path;
        GameObject arg = null;
        if (argPath != null)
        {
            arg = GameObject.Find(argPath);
            if (arg == null) return "No active object " + argPath;
        }
        // NGUI sends no click to a button (the argument, else the target) whose collider is off.
        Collider box = (arg ?? target).GetComponent<Collider>();
        if (box != null && !box.enabled) return "Refused: the collider of " + (argPath ?? path) + " is off";
        target.SendMessage(method, arg);
        return null;
    }

    /// <summary>The active objects under "UI Root" with their label texts, and what OnGUI drew.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendLine("== " + Application.loadedLevelName + " at " + Time.time.ToString("0.0") + " s ==");
        // The calls to the Android device since the last screen.
        foreach (string call in AndroidJavaObject.Calls) sb.AppendLine("Android: " + call);
        AndroidJavaObject.Calls.Clear();
        GameObject root = GameObject.Find("UI Root");
        if (root != null) Write(root.transform, "", sb);
        foreach (string text in GUI.Drawn) sb.AppendLine("GUI: \"" + text + "\"");
        return sb.ToString();
    }

    static void Write(Transform t, string indent, StringBuilder sb)
    {
        // A widget at alpha 0 is not seen, nor what is under it.
        UIWidget widget = t.GetComponent<UIWidget>();
        if (!t.gameObject.activeSelf || (widget != null && widget.alpha == 0f)) return;
        UILabel label = t.GetComponent<UILabel>();
        sb.Append(indent).Append(t.name);
        if (label != null && label.enabled && !string.IsNullOrEmpty(label.text)) sb.Append(": \"").Append(label.text).Append('"');
        sb.AppendLine();
        foreach (Transform child in t) Write(child, indent + "  ", sb);
    }
}
