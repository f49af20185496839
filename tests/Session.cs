using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A player's session on a fresh save file: launches go through play/'s scenes and commands.
public sealed class Session : IDisposable
{
    private readonly string _prefs = Path.Combine(Path.GetTempPath(), $"prefs-{Guid.NewGuid():N}.json");

    public Session()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", _prefs);
        Launch();
    }

    public string Screen { get; private set; }

    // A new process: the game's static fields start empty.
    public void Launch()
    {
        foreach (string name in new[] { "_controller", "_provider" })
        {
            typeof(IAPManager).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        Screen = Play.Launch();
    }

    public void Relaunch()
    {
        if (!Engine.HasQuit)
        {
            Do("quit");
        }
        Launch();
    }

    // Starts the story at a saved point: that script with that many commands left (0: all of them).
    public void Resume(string script, int commandsLeft = 0)
    {
        PlayerPrefs.SetString("ScriptName", script);
        PlayerPrefs.SetInt("ScriptCount", commandsLeft);
        Relaunch();
    }

    public string Do(string command) => Screen = Play.Do(command);

    // Taps until done, giving a name when the game asks for one.
    public void TapUntil(Func<bool> done, int most = 300)
    {
        for (int i = 0; i < most && !done(); i++)
        {
            Do(Shows("NameInput") ? "name 철수" : "tap");
        }
        Assert.True(done(), Screen);
    }

    public void TapUntilLine(string line, int most = 300) => TapUntil(() => Shows("MessageText") && Text("MessageText") == line, most);

    // The line in the box once it is typed out.
    public string Line()
    {
        for (int i = 0; i < 100 && Get<MessageBox>().IsWrite; i++)
        {
            Engine.Run(0.1f);
        }
        return Text("MessageText");
    }

    public GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

    public bool Shows(string name) => Find(name).activeInHierarchy;

    public string Text(string name) => Find(name).GetComponent<Text>().text;

    public string Sprite(string name) => Find(name).GetComponent<Image>().sprite?.name;

    public T Get<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    public void Dispose()
    {
        File.Delete(_prefs);
    }
}
