using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Starts the player as the example does (scenes, ad start-up) and drives it with the example's commands.
static class Play
{
    public static readonly List<(string text, LogType type)> Log = new List<(string, LogType)>();

    static Play()
    {
        Application.logMessageReceived += (text, stack, type) => Log.Add((text, type));
    }

    // A fresh player: prefs and device set by `before`, then scene "init" and the ad SDK's start-up.
    public static void Boot(Action before = null)
    {
        Host.Reset();
        Log.Clear();
        IAP.m_PurchaseInProgress = false;
        before?.Invoke();
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Run(1);
        AMEvents.AMEvents.CompleteInit();
        Host.Run(0.5f);
    }

    // The menu, with the tutorial done and the given levels complete.
    public static void Menu(params int[] done) => Boot(() =>
    {
        PlayerPrefs.SetInt("tutorialComplete", 1);
        foreach (var level in done) PlayerPrefs.SetInt("level_ready_" + level, 1);
    });

    // Opens a level (or Train) from the menu and waits for the level-run animation to unlock input.
    public static void Level(string button, params int[] done)
    {
        Menu(done);
        Do("click " + button, "wait 1.2");
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Commands.Run(command);
    }

    public static GameObject Find(string name) => Commands.Find(name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
    public static string Scene => SceneManager.GetActiveScene().name;
    public static string[] Grid => Commands.Grid();
    public static bool Logged(string text) => Log.Any(l => l.text == text);

    // The tap command for cell (row i, column j) of the unmoved grid.
    public static string Tap(int i, int j) => "tap Grid " + (10 * j + 5) + " " + (95 - 10 * i);
}
