using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh scene from the example's builder, empty preferences in a temporary folder,
/// and the log written to standard output.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "parking-game-tests"));
        Environment.SetEnvironmentVariable("GAME_URL", null);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected string Log { get { return log.ToString(); } }

    protected int Count(string text)
    {
        return Regex.Matches(Log, Regex.Escape(text)).Count;
    }

    /// <summary>Loads the scene and runs until the main menu has faded in.</summary>
    protected static void Start()
    {
        GameScene.Load();
        Engine.Run(0.5f);
    }

    /// <summary>Types the commands as the example does, a frame after each.</summary>
    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Commands.Execute(command);
            Engine.Tick();
        }
    }

    protected static void PlayLevel(int level)
    {
        Do("click StartGame", "wait 0.5", "click " + level, "wait 0.5");
    }

    protected static GameObject Car { get { return VehicleSelection.I.SelectedVehicle; } }

    protected static GameObject Find(string path)
    {
        return GameObject.Find(path);
    }

    protected static string Label(string path)
    {
        return GameObject.Find("MainMenu/Camera/" + path).GetComponent<UILabel>().text;
    }

    /// <summary>Puts the car there, at rest, with that heading, and runs a frame.</summary>
    protected static void PlaceCar(float x, float z, float heading = 0f, float speed = 0f)
    {
        Car.transform.position = new Vector3(x, 0f, z);
        Car.transform.rotation = Quaternion.Euler(0f, heading, 0f);
        Car.GetComponent<Rigidbody>().velocity = Car.transform.forward * speed;
        Engine.Tick();
    }

    /// <summary>A routine that takes a step a frame.</summary>
    protected static IEnumerator Steps(Action step, int count)
    {
        for (int i = 0; i < count; i++)
        {
            step();
            yield return null;
        }
    }

    /// <summary>On the trailer level: touches the hitch, then hitches at the pickup spot.</summary>
    protected static void Hitch()
    {
        PlaceCar(0f, 9f);
        PlaceCar(0f, 15f);
        Engine.Run(1.1f);
    }
}
