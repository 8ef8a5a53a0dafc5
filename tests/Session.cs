using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game session as the start plays it: the scenes from its builders, a fresh save, and its
/// commands. Each test begins at the intro.
/// </summary>
public abstract class Session : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

    protected Session()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
        EngineHost.Reset();
        Game.Launch();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        File.Delete(prefs);
    }

    /// <summary>The app is closed and started again on the same save.</summary>
    protected static void Restart()
    {
        if (!EngineHost.HasQuit) EngineHost.Quit();
        EngineHost.Reset();
        Game.Launch();
    }

    protected static string Run(params string[] lines)
    {
        string reply = null;
        foreach (string line in lines) reply = Game.Run(line);
        return reply;
    }

    protected static string Text(string name) { return Game.Find(name).GetComponent<Text>().text; }

    protected static bool Shown(string name) { return Game.Find(name).activeInHierarchy; }

    protected static T Get<T>(string name) { return Game.Find(name).GetComponent<T>(); }

    protected static int Coins { get { return DataController.Instance.PlayerCoins; } }

    /// <summary>A saved balance, as the game reads it back.</summary>
    protected static void SaveCoins(int coins)
    {
        DataController.Instance.PlayerCoins = coins;
        DataController.Instance.Save_Data();
    }

    protected static TruckInventory Selected { get { return DataController.Instance.Get_Data().Single(t => t._isselected); } }

    protected static bool Racing { get { return Enumerable.Range(0, UnityEngine.SceneManagement.SceneManager.sceneCount).Any(i => UnityEngine.SceneManagement.SceneManager.GetSceneAt(i).buildIndex == 2); } }

    protected static void BuyTruck(int id)
    {
        Run("click ShopButton", "click TruckButton", "call UIController.ShowTruckInfo " + id, "click BuyButton");
    }

    /// <summary>Opens a single race's info, enters it and waits for the race scene.</summary>
    protected static void EnterRace(int index)
    {
        Run("call UIController.RaceInfoPanelOpen " + index, "call RaceInventory.StartRace", "click RaceYes", "wait 2");
    }

    /// <summary>Airtime: the truck leaves the floor (the first contact is skipped) for that long.</summary>
    protected static void Fly(float seconds)
    {
        Run("enter PlayerTruck Floor", "enter PlayerTruck Floor", "wait " + seconds, "leave PlayerTruck Floor");
    }
}
