/*
 * Drives one run of the game for a test. The constructor sends every line from Host.Output into
 * Lines, and also keeps lines starting with "exception" in their own list, before Player.Start
 * begins the run. Do clears Lines and then passes each action to Player.Do, so Lines and Said only
 * show the output of the latest Do. Each navigation helper returns this, so steps chain. Dispose
 * asserts that no exception line appeared at any point in the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game through the example's host: the player's actions and what they print.</summary>
public sealed class Game : IDisposable
{
    public const string Menu = "Canvas/MainMenuScreen/", Mode = "Canvas/ModeSelectionScreen/";
    public const string Dress = "Canvas/DressUpScreen(Clone)/", Dish = "Canvas/DishWashingScreen(Clone)/";

    /// <summary>What the last Do printed.</summary>
    public readonly List<string> Lines = new List<string>();
    /// <summary>
    /// Do never clears this list, so Dispose sees exceptions from every step of the run.
    /// </summary>
    readonly List<string> exceptions = new List<string>();

    public Game(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, string prefs = null, bool adFill = true)
    {
        // Host.Output is static and each Game replaces it, so only the newest Game hears output;
        // this is why tests run one at a time.
        Host.Output = line =>
        {
            Lines.Add(line);
            if (line.StartsWith("exception"))
                exceptions.Add(line);
        };
        Player.Start(platform, 600, 1000, prefs, adFill);
    }

    public static string TempPrefs()
    {
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    }

    public Game Do(params string[] actions)
    {
        // Clearing first means a chain such as ToMenu().Do(x) leaves only the lines printed by x.
        Lines.Clear();
        foreach (string action in actions)
            Player.Do(action);
        return this;
    }

    public Game ToMenu()
    {
        return Do("wait 1.1");
    }

    public Game ToDressUp()
    {
        return ToMenu().Do("click " + Menu + "PlayButton", "click " + Mode + "DressUpButton", "wait 2.1");
    }

    public Game ToDishWashing()
    {
        return ToMenu().Do("click " + Menu + "PlayButton", "click " + Mode + "DishWasingButton", "wait 2.1");
    }

    /// <summary>Level 2, loaded as the painting buttons load it.</summary>
    public Game ToSelections()
    {
        ToMenu();
        // Any lines this direct load prints are dropped by the Clear in the following Do.
        Application.LoadLevel(2);
        return Do("wait 0.1");
    }

    public Game ToPainting()
    {
        return ToSelections().Do("click SelectionsScreen/Sketch0", "wait 1.1");
    }

    public GameObject Find(string path)
    {
        return Player.Find(path);
    }

    public T Get<T>(string path)
    {
        // Unlike Active, this does not check whether Find found anything.
        return Find(path).GetComponent<T>();
    }

    public bool Active(string path)
    {
        GameObject go = Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>The lines of the last Do that start with the prefix, such as "ad:" or "sound:".</summary>
    public string[] Said(string prefix)
    {
        return Lines.Where(line => line.StartsWith(prefix)).ToArray();
    }

    public void Dispose()
    {
        Assert.Empty(exceptions);
    }
}
