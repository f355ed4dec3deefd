// Test helper: one game-server stand-in for all tests; each test starts from an empty scene, PlayerPrefs and log.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static readonly string Devices = Path.GetTempFileName();
    static readonly WebApplication server = GameServer.Start("http://127.0.0.1:0", Devices);
    public static readonly string Host = new Uri(server.Urls.First()).Authority;

    static Game() => Scenes.Register();

    public static StringWriter Reset(string host = null)
    {
        Environment.SetEnvironmentVariable("GAME_HOST", host ?? Host);
        Engine.Unload();
        Engine.nextScene = null;
        Time.time = 0;
        PlayerPrefs.DeleteAll();
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Commands.Do(command);
    }

    // Loading fetches the list and opens Base, whose Start button opens the saved city's round.
    public static void Round(int city = 1)
    {
        Do("load Loading", "wait 3");
        PlayerPrefs.SetInt("CITY", city);
        Do("click Start");
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Text(string name) => Find<Text>(name).text;
    public static string Scene => SceneManager.GetActiveScene().name;
}
