// The Unity host's part, which Unity does from the game's scene file: builds that scene's GameObjects
// with their scripts and Inspector fields, then runs the stand-in's frame loop.
// Usage: dotnet run --project example [ad config address] [seconds]
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Every localized label, so the printout after the run shows what each key became.
    /// </summary>
    static readonly List<Text> labels = new List<Text>();

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }

    // A button or notice whose label holds a key of the localization tables.
    static GameObject Labelled(GameObject parent, string name, string key)
    {
        var go = Child(parent, name);
        var text = go.AddComponent<Text>();
        text.text = key;
        go.AddComponent<LocalizationText>();
        labels.Add(text);
        return go;
    }

    static void Main(string[] args)
    {
        // The Canvas is built inactive so that, as when Unity loads a scene, every field is set before any Awake.
        var canvas = new GameObject("Canvas");
        canvas.SetActive(false);
        canvas.AddComponent<CanvasScaler>();
        var manager = canvas.AddComponent<UIGameManager>();
        // UIGameManager's Awake finds each panel by its PanelName, so every name needs a child
        // here with a BasePanel.
        foreach (PanelName name in Enum.GetValues(typeof(PanelName))) Child(canvas, name.ToString()).AddComponent<BasePanel>();

        var review = Child(canvas, "ReviewPanel");
        var reviewBg = Child(review, "bg");
        Labelled(reviewBg, "NoThanksBtn", "NoThanks").AddComponent<Button>();
        Labelled(reviewBg, "ReviewBtn", "Review").AddComponent<Button>();
        review.AddComponent<ReviewPanel>();

        var ad2 = Child(canvas, "Ad2Panel");
        Labelled(Child(ad2, "bg"), "CloseBtn", "Close").AddComponent<Button>();
        ad2.AddComponent<Ad2Panel>();

        var waitPanel = Labelled(canvas, "WaitPanel", "Wait");
        waitPanel.SetActive(false);

        var notNet = Labelled(canvas, "NotNet", "NotNet");
        var netConnect = notNet.AddComponent<NetConnect>();
        // Set while the Canvas is inactive, so NetConnect has both positions before it wakes.
        netConnect.startPos = Child(canvas, "StartPos").transform;
        netConnect.endPos = Child(canvas, "EndPos").transform;

        Child(canvas, "Loading").AddComponent<RotateSelf>().speed = 180;
        // Awakes run in the order the scripts were added, so UIGameManager's, which initializes
        // localization, runs before any LocalizationText's.
        canvas.SetActive(true);

        var camera = new GameObject("Main Camera");
        camera.AddComponent<AudioSource>();
        // Made after the Canvas is active, so the manager and its panels exist when UICamera
        // wakes.
        camera.AddComponent<UICamera>();

        var adManager = new GameObject("AdManager");
        var ads = adManager.AddComponent<AdmobInterface>();
        ads.gdt = adManager.AddComponent<GdtAd>();
        ads.ttad = adManager.AddComponent<TtadManager>();
        // Without an argument, configUrl keeps the value AdmobInterface gives it.
        if (args.Length > 0) ads.configUrl = args[0];

        new GameObject("IAPManager").AddComponent<IAPManager>().waitPanel = waitPanel;
        new GameObject("Inter").AddComponent<Inter>().notNet = notNet;

        // Twelve seconds by default, which is past Inter's ten-second check. InvariantCulture
        // reads "1.5" the same way in every locale.
        Engine.Run(args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 12);

        Console.WriteLine("--- after the run ---");
        foreach (var panel in manager.panelList) Console.WriteLine($"{panel.Key}: {(panel.Value.IsShow ? "shown" : "hidden")}");
        foreach (var go in new[] { review, ad2, waitPanel, notNet })
        {
            // NetConnect moves the notice under StartPos or EndPos, so its parent shows where it
            // went.
            Console.WriteLine($"{go.name}: {(go.activeSelf ? "shown" : "hidden")} under {go.transform.parent.name}");
        }
        foreach (var label in labels) Console.WriteLine($"label {label.name}: {label.text}");
    }
}
