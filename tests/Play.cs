using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one world per process: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Shared set-up: a clean start on one of the example's scenes, the host's commands, look-ups by name.</summary>
public abstract class Play
{
    static Play()
    {
        Scenes.Register();
    }

    protected static void Load(string scene, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        PrefsManager.setCurrentLevel(level);
        Time.timeScale = 1f;
        Do("load " + scene);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    protected static void Pick(string item, int times)
    {
        for (int i = 0; i < times; i++) Do(item + " PickUpItem Player");
    }

    protected static GameObject Find(string name) => GameObject.Find(name);
    protected static T Get<T>(string name) => Find(name).GetComponent<T>();
    protected static string Text(string name) => Get<Text>(name).text;
    protected static bool Active(string name) => Find(name) != null && Find(name).activeInHierarchy;

    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>The ad service as it would answer once a rewarded video has been watched.</summary>
    protected static void AdWatched() => AddsManager.Instance = new GameObject("WatchedAd").AddComponent<WatchedAd>();

    class WatchedAd : AddsManager
    {
        public override bool ShowRewardedAd(string reward, int amount) => true;
    }
}
