using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGUnityEngine;
using SynoRel.observable;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game once a process, as the player does, and drives it with the player's commands.
/// The log the game writes is kept for the tests to read.
/// </summary>
public static class GameDriver
{
    private static readonly StringWriter log = new StringWriter();

    public static readonly string bootLog;

    static GameDriver()
    {
        Console.SetOut(log);
        UnityPlayer.Boot();
        bootLog = log.ToString();
    }

    /// <summary>
    /// Drops what an earlier test left pending (such as a continue), returns to the main menu
    /// and starts a new log.
    /// </summary>
    public static void Start()
    {
        SynoRel.scheduler.SchedulerFactory.getScheduler().clearAll();
        MainGameStateController.instance.gotoMainMenu();
        Engine.Frame();
        Clear();
    }

    /// <summary>
    /// Starts a new log.
    /// </summary>
    public static void Clear()
    {
        log.GetStringBuilder().Clear();
    }

    /// <summary>
    /// Returns to the main menu, then taps through the tutorial into a new game.
    /// </summary>
    public static GameManager Play()
    {
        Start();
        Run("tap playButton", "tap backPanel");
        return DungeonGameState.instance.gameMain.manager;
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
            UnityPlayer.Run(command);
    }

    /// <summary>
    /// Runs frames until the condition holds, for at most a minute of game time.
    /// </summary>
    public static bool Until(Func<bool> condition)
    {
        for (int frame = 0; frame < 3000 && !condition(); frame++)
            Engine.Frame();
        return condition();
    }

    public static bool Logged(string text)
    {
        return log.ToString().Contains(text);
    }

    public static MutableMap<string, object> Panel(string name)
    {
        return UIController.instance.attachedPanels[name];
    }

    public static bool Showing(string name)
    {
        return UIController.instance.attachedPanels[name].isShowing;
    }

    /// <summary>
    /// Stands still until the referee catches Neymar, then waits for the result screen.
    /// </summary>
    public static void Caught()
    {
        Assert.True(Until(() => Showing("ResultUI")));
    }
}

/// <summary>
/// Runs a class's tests in the order of their names.
/// </summary>
public class ByName : ITestCaseOrderer
{
    public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> testCases) where T : ITestCase
    {
        return testCases.OrderBy(testCase => testCase.TestMethod.Method.Name);
    }
}
