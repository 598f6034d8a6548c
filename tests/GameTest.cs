using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh through the host, as the program joins it, and fails on any
/// exception a script logs.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly List<string> Log = new List<string>();
    readonly List<string> exceptions = new List<string>();

    protected GameTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        CaltaVoLibHandler.InstalledPackages.Clear();
        UnityPurchasing.answerPaid = false;
        UnityEngine.Random.InitState(7);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        ThirdPersonController.WeekendCount = 3;
        DailyBonus.PlayerInstFirst = true;
        DailyBonus.CanShowUnlockAllVehicles = true;
        UIManager.defaultpage = UIManager.present = UIManager.prevpage = string.Empty;
        MoreGamesPopupHandler.isInstallingMoreGames = false;
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string text, string stackTrace, LogType type)
    {
        Log.Add(text);
        if (type == LogType.Exception) exceptions.Add(text);
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Assert.Empty(exceptions);
    }

    /// <summary>Boots to the menu; with firstRun false the first bonus has been claimed before.</summary>
    protected void Boot(bool firstRun = false)
    {
        if (!firstRun) PlayerPrefs.SetInt("FirstBonus", 1);
        Game.Boot();
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Game.Execute(line);
    }

    protected static GameObject Obj(string name) { return Game.Named(name); }

    protected static string TextOf(string name)
    {
        GameObject g = Obj(name);
        return g.GetComponent<Text>() != null ? g.GetComponent<Text>().text : g.GetComponent<TextMesh>().text;
    }

    protected static int Cash { get { return CostsManager.GetAvaliableCash(); } }

    protected void ToYard()
    {
        Do("tap UIManager ShowLevels", "tap LetsGoButton");
    }

    /// <summary>Walks up to the vehicle in the yard (each stands at x = 10 * its index).</summary>
    protected void WalkTo(string vehicle)
    {
        Do("move Player " + 10 * Array.IndexOf(Scenes.VehicleNames, vehicle) + " 0 1", "wait 0.1");
    }

    /// <summary>From the menu to a world, driving the vehicle.</summary>
    protected void Drive(string vehicle)
    {
        ToYard();
        DriveFromYard(vehicle);
    }

    protected void DriveFromYard(string vehicle)
    {
        CostsManager.UnLockVehicle(vehicle);
        WalkTo(vehicle);
        Do("tap Player StartDriveClick", "wait 0.1");
    }
}
