using System;
using System.IO;
using System.Linq;
using TouchControlsKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One run of the game: a scene laid out by the example's own code from an empty PlayerPrefs store,
// driven by the example's commands, with what it printed.
public class Play
{
    public readonly StringWriter printed = new StringWriter();

    // saved: key and value pairs put in the store before the scene is laid out; laidOut runs after
    // the layout and before the first frame.
    public Play(int scene, int kind = 1, object[] saved = null, Action laidOut = null)
    {
        Console.SetOut(printed);
        Engine.Reset();
        PlayerPrefs.Open(Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        PlayerPrefs.DeleteAll();
        for (int i = 0; saved != null && i < saved.Length; i += 2)
        {
            if (saved[i + 1] is int n) PlayerPrefs.SetInt((string)saved[i], n);
            else if (saved[i + 1] is float f) PlayerPrefs.SetFloat((string)saved[i], f);
            else PlayerPrefs.SetString((string)saved[i], (string)saved[i + 1]);
        }
        GunSeleclt.bombaNumarasi = 0;
        GunSeleclt.fark = 0;
        ScoreManager.score = 0;
        MenuSelection.gidecegilevel = 0;
        TCKInput.SetAxis("DPad", "Horizontal", 0);
        TCKInput.SetAxis("DPad", "Vertical", 0);
        Scenes.Add(kind);
        Engine.Load(scene);
        laidOut?.Invoke();
        Engine.Frame();
    }

    public Play Do(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
        return this;
    }

    public GameObject this[string name] => Engine.Named(name);
    public T Get<T>(string name) => this[name].GetComponent<T>();
    public string Text(string name) => Get<Text>(name).text;
    public bool Active(string name) => this[name] != null && this[name].activeInHierarchy;
    public int Count(string line) => printed.ToString().Split('\n').Count(l => l.Trim() == line);
}
