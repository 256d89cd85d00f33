// The start: plays Unity's part. It loads the scene, then turns typed commands into clicks, keys
// and frames, one a line, running a frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Load builds the scene, Engine.Run advances it, and one look prints the starting state. After
    /// that, each typed line is executed and then one Tick follows, so a command's effect shows on
    /// the next frame.
    /// </summary>
    public static void Main()
    {
        GameScene.Load();
        Engine.Run(0.5f);
        Commands.Execute("look");
        string line;
        // HasQuit is checked before reading, so quit ends the loop without waiting for another
        // line. End of input, which makes ReadLine return null, ends it too.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Commands.Execute(line);
            Engine.Tick();
        }
        Application.Quit();
    }
}

public static class Commands
{
    public static void Execute(string line)
    {
        // Empty entries are dropped, so "  click   Back " gives ["click", "Back"].
        string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            // The key joins the word and the word count. For example, "drag SteeringWheel 30"
            // gives "drag/3", and a command with the wrong number of words falls through to
            // Unknown command.
            switch (w[0] + "/" + w.Length)
            {
                case "click/2":
                    GameObject button = Find(w[1]);
                    if (button == null) return;
                    UIImageButton image = button.GetComponent<UIImageButton>();
                    // The && binds before the else, so an object with no UIImageButton is always
                    // clicked.
                    if (image != null && !image.isEnabled) Console.WriteLine(w[1] + " is disabled.");
                    else button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
                    return;
                case "press/2":
                case "release/2":
                    // Both words send OnPress, with true for press and false for release.
                    Send(w[1], "OnPress", w[0] == "press");
                    return;
                case "drag/3":
                    // Only the sideways part of the drag is sent, and y is always 0.
                    Send(w[1], "OnDrag", new Vector2(Number(w[2]), 0f));
                    return;
                case "slide/3":
                    GameObject slider = Find(w[1]);
                    // A found object without a UISlider throws here, and the catch reports it.
                    if (slider != null) slider.GetComponent<UISlider>().value = Number(w[2]);
                    return;
                case "key/2":
                    // Matching ignores case, so "key escape" works. An unknown key name throws and
                    // is reported.
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true));
                    return;
                case "axis/3":
                    Input.SetAxis(w[1], Number(w[2]));
                    return;
                case "wait/2":
                    Engine.Run(Number(w[1]));
                    return;
                case "look/1":
                    Look();
                    return;
                case "quit/1":
                    Application.Quit();
                    return;
            }
            Console.WriteLine("Unknown command: " + line.Trim());
        }
        catch (Exception e)
        {
            Console.WriteLine("Can't do \"" + line.Trim() + "\": " + e.Message);
        }
    }

    static float Number(string s)
    {
        // Invariant culture means "0.5" parses the same on any machine locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Send(string name, string message, object value)
    {
        GameObject go = Find(name);
        if (go != null) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// An active object by name or by the end of its path, such as P_Credits/Back; one on a visible
    /// panel comes first.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = null;
        // The first match is kept as a fallback, but a match under a visible panel is returned at
        // once. The leading slash keeps "Back" from matching "GoBack", while
        // "/MainMenu/Camera/P_Credits/Back" still matches "P_Credits/Back".
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
        {
            if (!("/" + Path(t)).EndsWith("/" + name)) continue;
            if (found == null) found = t.gameObject;
            UIPanel panel = Searcher.FindUp<UIPanel>(t);
            if (panel != null && Visible(panel)) return t.gameObject;
        }
        if (found == null) Console.WriteLine("No object named " + name + ".");
        return found;
    }

    static string Path(Transform t)
    {
        // Recursion builds the path from the root down, as in MainMenu/Camera/P_Options.
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    static bool Visible(UIPanel panel)
    {
        return panel.enabled && panel.alpha > 0f;
    }

    /// <summary>Prints the visible panels with the text of their labels, and the selected vehicle.</summary>
    static void Look()
    {
        // Panels print in the order FindObjectsOfType returns them.
        foreach (UIPanel panel in UnityEngine.Object.FindObjectsOfType(typeof(UIPanel)))
            if (Visible(panel))
            {
                List<string> labels = new List<string>(), buttons = new List<string>();
                Labels(panel.transform, labels, buttons);
                Console.WriteLine("[" + panel.name + "] " + string.Join(" | ", labels) + "\n  buttons: " + string.Join(", ", buttons));
            }
        // This needs VehicleSelection.I to be set and a vehicle with a Rigidbody selected.
        GameObject car = VehicleSelection.I.SelectedVehicle;
        Console.WriteLine(car.name + " at " + car.transform.position + ", heading "
            + car.transform.rotation.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture) + ", speed "
            + car.GetComponent<Rigidbody>().velocity.magnitude.ToString("0.0", CultureInfo.InvariantCulture));
    }

    static void Labels(Transform t, List<string> labels, List<string> buttons)
    {
        // An inactive object hides its whole subtree, children included.
        if (!t.gameObject.activeSelf) return;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null && label.enabled) labels.Add(t.name + ": " + label.text);
        UIImageButton image = t.GetComponent<UIImageButton>();
        // && binds tighter than ||, so an object counts as a button if it has a SyraVan, or if it
        // has an enabled UIImageButton.
        if (t.GetComponent<SyraVan>() != null || image != null && image.isEnabled) buttons.Add(t.name);
        for (int i = 0; i < t.childCount; i++) Labels(t.GetChild(i), labels, buttons);
    }
}
