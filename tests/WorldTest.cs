/*
 * Gives each test a fresh world: the constructor clears the shared player loop and the static ad
 * and purchase settings, so tests must run one at a time, and helpers feed lines to the program
 * and look objects up by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a fresh world that loads the example's scenes, with the console caught.
/// </summary>
public abstract class WorldTest
{
    protected readonly StringWriter console = new StringWriter();

    protected WorldTest()
    {
        PlayerLoop.Reset();
        SceneManager.sceneLoaded += Scenes.Build;
        UnityPurchasing.approvePurchases = false;
        // Resets this value so that a Skipped or Failed view set by one test does not carry into
        // the next.
        Advertisement.viewResult = ShowResult.Finished;
        Console.SetOut(console);
    }

    protected static void Play(params string[] lines)
    {
        foreach (string line in lines)
            Program.Run(line);
    }

    protected static GameObject Find(string name)
    {
        // Returns null when no object has that name, and the first match in allObjects when
        // several do.
        return PlayerLoop.allObjects.FirstOrDefault(o => o.name == name);
    }
}
