using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives a scene as the program does: Scenes handed to the player, typed commands, and what they print.
/// </summary>
public abstract class Play
{
    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(printed);
    }

    protected static void Start(int scene = 0) => Player.Start(Scenes.Build, scene);

    /// <summary>Runs the commands and returns what they printed; a rejected command fails the test.</summary>
    protected string Do(params string[] commands)
    {
        printed.GetStringBuilder().Clear();
        foreach (string command in commands)
            Player.Do(command);
        string output = printed.ToString();
        Assert.DoesNotContain("? ", output);
        return output;
    }

    protected static Transform At(string path) => Player.Find(path);

    protected static string Text(string path) => At(path).GetComponent<Text>().text;

    protected static bool Shown(string path) => At(path).gameObject.activeSelf;

    /// <summary>Starts stage 1 as the home's animations and the player do: jar, play, then the cover opens.</summary>
    protected void StartStage()
    {
        Do("send ui/home EnableJar", "tap ui/home/play", "send hands/hand1/jar/jarhead MeOpened");
    }
}
