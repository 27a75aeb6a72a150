// The start: stands in for the Unity player. It builds the assets and scenes, runs frames, turns
// typed commands into clicks, taps, key presses and button presses, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host
{
    public const float Step = 0.02f;
    public readonly Assets Assets;

    public Host(bool handheld = false)
    {
        // A run starts from what a new process has: no scene, no starter, no Continue.
        Engine.Reset();
        PlayerCore.starter = null;
        SaveData3.onContinue = false;
        SystemInfo.deviceType = handheld ? DeviceType.Handheld : DeviceType.Desktop;
        Engine.BuildingAssets = true;
        Assets = new Assets();
        Engine.BuildingAssets = false;
        Scenes.Register(Assets);
        SceneManager.LoadScene("Menu");
        Frame();
    }

    public static void Main(string[] args)
    {
        Host host = new Host(args.Contains("--handheld"));
        host.Screen().ForEach(Console.WriteLine);
        string command;
        while (!Engine.QuitRequested && (command = Console.ReadLine()) != null)
        {
            List<string> before = host.Screen();
            if (!host.Run(command.Trim())) continue;
            List<string> after = host.Screen();
            if (command.Trim() == "show") after.ForEach(Console.WriteLine);
            else
            {
                before.Except(after).ToList().ForEach(line => Console.WriteLine("- " + line));
                after.Except(before).ToList().ForEach(Console.WriteLine);
            }
        }
    }

    /// <summary>One typed command; false when it isn't one.</summary>
    public bool Run(string command)
    {
        string[] words = command.Split(' ', 2);
        switch (words[0])
        {
            case "click": Click(); return true;
            case "press" when words.Length == 2: return Press(words[1]);
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds): Wait(seconds); return true;
            case "key" when command == "key escape": Escape(); return true;
            case "show": Frame(); return true;
        }
        Console.WriteLine("commands: click | press PATH | wait SECONDS | key escape | show");
        return false;
    }

    /// <summary>A click on the playfield, off the UI (a tap on a handheld).</summary>
    public void Click()
    {
        if (SystemInfo.deviceType == DeviceType.Handheld) Engine.Tap();
        else Engine.KeyUp(KeyCode.Mouse0);
        Frame();
    }

    public void Escape()
    {
        Engine.KeyDown(KeyCode.Escape);
        Frame();
    }

    /// <summary>Presses the topmost active, enabled button whose path ends with path.</summary>
    public bool Press(string path)
    {
        Button button = null;
        Walk((node, nodePath) =>
        {
            Button found = node.GetComponent<Button>();
            if (found != null && found.enabled && ("/" + nodePath).EndsWith("/" + path)) button = found;
        });
        if (button == null)
        {
            Console.WriteLine("no button at " + path);
            return false;
        }
        EventSystem.current.currentSelectedGameObject = button.gameObject;
        // As in Unity, an exception in a listener is logged and the game goes on.
        try { button.onClick.Invoke(); }
        catch (Exception e) { Console.Error.WriteLine(e); }
        Frame();
        return true;
    }

    public void Wait(float seconds)
    {
        for (int i = 1; i < Math.Round(seconds / Step); i++) Engine.RunFrame(Step);
        Frame();
    }

    /// <summary>Runs a frame, then more until a loaded scene and new objects have started.</summary>
    public void Frame()
    {
        Engine.RunFrame(Step);
        for (int i = 0; i < 10 && !Engine.Settled; i++) Engine.RunFrame(Step);
    }

    /// <summary>What a player sees, in drawing order: texts, pictures, buttons and the music.</summary>
    public List<string> Screen()
    {
        List<string> lines = new List<string>();
        Walk((node, path) =>
        {
            TMP_Text text = node.GetComponent<TMP_Text>();
            if (text != null && text.enabled && text.text != "") lines.Add(path + ": " + text.text);
            Image image = node.GetComponent<Image>();
            if (image != null && image.enabled && image.sprite != null)
                lines.Add(path + ": [" + image.sprite.name + "]" + (image.color.Equals(new Color32(255, 255, 255, 255)) ? "" : " " + image.color));
            Button button = node.GetComponent<Button>();
            if (button != null && button.enabled) lines.Add(path + " [button]");
            AudioSource audio = node.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying) lines.Add(path + ": playing " + audio.clip.name);
        });
        return lines;
    }

    /// <summary>Visits every active object of the loaded scene with its path, in drawing order.</summary>
    static void Walk(Action<Transform, string> visit)
    {
        void Visit(Transform node, string path)
        {
            if (!node.gameObject.activeSelf) return;
            path += node.gameObject.name;
            visit(node, path);
            for (int i = 0; i < node.childCount; i++) Visit(node.GetChild(i), path + "/");
        }
        foreach (Transform root in Engine.Roots.ToList()) Visit(root, "");
    }
}
