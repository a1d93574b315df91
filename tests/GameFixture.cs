using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game on its own saved-game file, with the menu built by the example's scene
/// builders and played through the example's session, and fails if the game's code threw.
/// </summary>
public abstract class GameFixture : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");
    protected readonly StringWriter Screen = new StringWriter();
    protected Session Session;

    static GameFixture()
    {
        Scenes.Register();
    }

    protected GameFixture()
    {
        Environment.SetEnvironmentVariable(PlayerPrefs.PathVariable, prefs);
        Restart();
    }

    /// <summary>Closes the game and opens it again on the menu, as a phone does.</summary>
    protected void Restart()
    {
        Host.Quit();
        Host.Reset();
        Social.Reset();
        PhotonNetwork.Reset();
        StandInStore.ApprovePurchases(false);
        // A new process starts without the store connection the last run kept in statics.
        foreach (string field in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(IAPManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Session = new Session(Screen);
        Host.LoadScene(1);
        Host.Run(0.5f);
    }

    public void Dispose()
    {
        File.Delete(prefs);
        Assert.Empty(Host.Errors);
    }

    /// <summary>Plays the lines and returns what the screen showed.</summary>
    protected string Play(params string[] lines)
    {
        Screen.GetStringBuilder().Clear();
        foreach (string line in lines) Session.Execute(line);
        return Screen.ToString();
    }

    /// <summary>Plays the lines and returns what the game printed to the console meanwhile (SDK logs).</summary>
    protected string Logged(params string[] lines)
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Play(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static T Get<T>() where T : MonoBehaviour
    {
        return MonoSingleton<T>.Instance;
    }

    protected static DataController Data
    {
        get { return Get<DataController>(); }
    }

    protected static int Coins
    {
        get { return PlayerPrefs.GetInt("SavedCoins"); }
    }

    protected static int Gems
    {
        get { return PlayerPrefs.GetInt("SavedGems"); }
    }

    protected static TruckInventory Truck(int id)
    {
        return Data.Get_Data().First(t => t._TruckId == id);
    }

    /// <summary>Whether the career map's button of that stage can be tapped.</summary>
    protected static bool StageOpen(int stage)
    {
        return Host.Find("CareerButton" + stage).GetComponent<UnityEngine.UI.Button>().interactable;
    }

    protected static TruckInventory Selected
    {
        get { return Data.Get_Data().First(t => t._isselected); }
    }

    protected static string Shown
    {
        get { return Message.instance.Msg.text; }
    }

    protected static void SetCoins(int coins)
    {
        PlayerPrefs.SetInt("SavedCoins", coins);
        Data.PlayerCoins = coins;
    }

    /// <summary>Changes the selected truck's saved state, as upgrades and races would have.</summary>
    protected static void EditSelected(Action<TruckInventory> change)
    {
        Data.Truck_data._data = Data.Get_Data();
        change(Data.Truck_data._data.First(t => t._isselected));
        Data.Save_Data();
    }

    protected void BuyTruck(int id)
    {
        Play("UIController.ShowTruckInfo " + id, "TruckShop.BuyTruck");
    }

    /// <summary>From the entry-fee prompt: pays, loads the race and waits out the countdown.</summary>
    protected void EnterRace()
    {
        Play("GameManager.Play", "wait 6");
    }

    /// <summary>Drives to the finish; the player crosses first unless the AI is to win.</summary>
    protected string Finish(bool playerFirst = true)
    {
        return Play("slide Throttle 1", "wait 2", playerFirst ? "cross Player" : "cross AICar", playerFirst ? "cross AICar" : "cross Player", "wait " + PhotonController.ResultDelay);
    }
}
