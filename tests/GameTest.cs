using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps its state in statics, as a Unity game does, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the start builds and runs it, in a fresh data folder, and reads what the player would see.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>A connection check that succeeds: a file of this machine.</summary>
    protected static readonly string Reachable = new Uri(typeof(GameTest).Assembly.Location).AbsoluteUri;
    protected static readonly string Unreachable = new Uri(Path.Combine(AppContext.BaseDirectory, "no-such-file")).AbsoluteUri;

    protected readonly List<string> logs = new List<string>();
    readonly string dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Application.persistentDataPath = dataFolder;
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        if (Directory.Exists(dataFolder))
        {
            Directory.Delete(dataFolder, true);
        }
    }

    void OnLog(string message, string stackTrace, LogType type) => logs.Add(message);

    protected Game Game => UnityEngine.Object.FindObjectOfType<GameController>().game;

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            var output = new StringWriter();
            Host.Execute(command, output);
            Assert.True(output.ToString() == "", command + ": " + output);
        }
    }

    protected static string Screen()
    {
        var output = new StringWriter();
        Host.PrintScreen(output);
        return output.ToString();
    }

    protected static bool Shown(string screen) => Screen().Contains("[" + screen + "]");

    /// <summary>Launches, accepts the privacy policy and waits for the title.</summary>
    protected void StartAtTitle(string connectionCheckURL = null)
    {
        Host.Boot(connectionCheckURL ?? Reachable);
        Do("wait 1.5", "click acceptButton", "wait 1");
        Assert.True(Shown("titleScreenController"), Screen());
    }

    /// <summary>From the title with Travis to the House or Arena level, as the player taps there.</summary>
    protected void StartLevel(string stage)
    {
        StartAtTitle();
        Do("click playButton", "click selectButton", "click " + stage + "Button");
    }

    /// <summary>The player's coins on the game server.</summary>
    protected static int ServerCoins() => Server(CurrencyService.GetCurrency(CurrencyCode.CO)).value;

    /// <summary>The ids of the items the player owns on the game server.</summary>
    protected static string[] Owned() => Server(InventoryService.GetInventory()).items.Select(item => item.id).ToArray();

    /// <summary>Coins added on the server, with the new balance given to the game.</summary>
    protected void GiveCoins(int coins) => Game.player.SetCoins(Server(CurrencyService.AddCurrency(CurrencyCode.CO, coins)));

    protected bool Opened(string url) => logs.Contains("OpenURL " + url);

    /// <summary>A later launch on this device, the server keeping its accounts.</summary>
    protected static void Relaunch() => Host.Launch(Reachable);

    /// <summary>What a server call answers, a frame or so later; its error is thrown.</summary>
    protected static T Server<T>(RSG.IPromise<T> call)
    {
        T value = default;
        Exception error = null;
        bool settled = false;
        call.Then(v => { value = v; settled = true; }).Catch(e => { error = e; settled = true; });
        for (int frame = 0; frame < 10 && !settled; frame++)
        {
            PlayerLoop.Frame();
        }
        return error == null ? value : throw error;
    }
}
