// The start: builds the game's scenes, loads "Loading" (or the scene named on the command line) and then plays
// the commands typed on stdin, stepping the frame loop after each.
using System;
using System.Globalization;
using System.Linq;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
// The load only takes effect at the end of the Step that Do runs after it.
Commands.Do("load " + (args.Length > 0 ? args[0] : "Loading"));
// Stops at end of input or at a line reading quit, spaces aside.
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
    Commands.Do(line);

public static class Commands
{
    class Listener : IDislikeInteractionListener { }

    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Find only sees active objects, so an unknown or hidden name leaves target null and the
        // command falls into the catch below.
        var target = w.Length > 1 ? GameObject.Find(w[1]) : null;
        try
        {
            switch (w[0])
            {
                case "click": target.GetComponent<Button>().onClick.Invoke(); break;
                // The Step at the end of Do sees the press, and the frame after sees it as a
                // release.
                case "tap": (Input.mousePosition, Input.down) = (target.transform.position, true); break;
                case "touch":
                    // The palm overlaps the target during this one Step, so the trigger check
                    // sends OnTriggerEnter; the palm is back at rest for the Step at the end of
                    // Do.
                    var palm = GameObject.Find("R_Palm").transform;
                    var rest = palm.position;
                    palm.position = target.transform.position;
                    Engine.Step();
                    palm.position = rest;
                    break;
                case "key": Input.keyDown = Enum.Parse<KeyCode>(w[1]); break;
                // The rate counts as radians per second: gyro 0 1 0 turns the attitude by about
                // 0.95 degrees a frame at 60 frames a second.
                case "gyro": Input.gyro.rotationRate = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
                case "slide": target.GetComponent<Slider>().value = F(w[2]); break;
                case "call":
                    // Takes the first component with a public method of that name; each later word
                    // is converted to the matching parameter's type.
                    var c = target.components.First(c => c.GetType().GetMethod(w[2]) != null);
                    var m = c.GetType().GetMethod(w[2]);
                    m.Invoke(c, m.GetParameters().Select((p, i) => Convert.ChangeType(w[3 + i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                    break;
                // Runs S × 60 frames, rounded, and returns so no extra frame follows.
                case "wait": Engine.Run(F(w[1])); return;
                case "load": SceneManager.LoadScene(w[1]); break;
                case "dislike":
                    var bridge = new AndroidJavaObject("DislikeAd");
                    var ad = new AdDislike(bridge);
                    ad.ShowDislikeDialog();
                    ad.SetDislikeInteractionCallback(new Listener());
                    break;
                case "show": Show(); return;
                default: Console.WriteLine("commands: click|tap|touch NAME, key A, gyro X Y Z, slide NAME V, call OBJECT METHOD [ARG], wait S, load SCENE, dislike, show, quit"); return;
            }
        }
        catch (Exception e) when (e is NullReferenceException || e is InvalidOperationException || e is IndexOutOfRangeException)
        {
            Console.WriteLine("cannot: " + line);
            return;
        }
        // Every command that reaches here advances exactly one frame.
        Engine.Step();
    }

    static void Show()
    {
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        foreach (var t in Engine.Live<Text>().Where(t => t.text.Trim() != ""))
            Console.WriteLine($"  {t.name}: {t.text}");
        // Values longer than 60 characters show their first 60 followed by dots.
        foreach (var p in PlayerPrefs.prefs)
            Console.WriteLine($"  pref {p.Key} = {(p.Value.Length > 60 ? p.Value[..60] + "..." : p.Value)}");
    }
}
