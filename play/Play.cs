/*
 * Turns typed lines into presses of the scene's buttons and renders the result as text. Each scene
 * builder clears the static _buttons and _layers tables and then refills them, so the commands on
 * offer belong to the scene that has just loaded. Do answers help, quit and wait itself, hands any
 * other line to Press, then advances the engine's clock and calls Screen. Launch must run first,
 * since it registers the scenes and starts the engine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The host's part of a player's session: it launches the game, turns each typed command into the call that the
// scene's button makes (only while that button is on screen and not covered), runs the clock and prints what a
// player would see.
public static class Play
{
    public const string Help = @"Main:   tap | chest | 1 | 2 | 3 | name TEXT | heart | option | close option | noting | bg sakura | bg default
        shop | close shop | buy maid|bunny|binil|bikini|king | yes | no | ok
        use school|maid|bunny|binil|bikini|king | restore | hide cg | hide special
Credit: special | nospecial | tap | end | retry
Retry:  out
Always: wait SECONDS | help | quit";

    /// <summary>
    /// Maps a command to the component whose activeInHierarchy gates it and to the call to make;
    /// the call gets the text after the command, or null. Registering a command again replaces the
    /// earlier entry.
    /// </summary>
    private static readonly Dictionary<string, (Component Button, Action<string> Call)> _buttons =
        new Dictionary<string, (Component, Action<string>)>();

    private static readonly List<(GameObject Layer, string[] Commands)> _layers = new List<(GameObject, string[])>();

    public static string Launch()
    {
        Scenes.Register();
        Engine.Launch("Init");
        // One second is 50 frames of Engine.FrameTime, so the first scene's Start runs before the
        // first screen is drawn.
        Engine.Run(1f);
        return Screen();
    }

    // Runs one typed command, then the clock (one second, or the SECONDS of wait), and returns the screen.
    public static string Do(string line)
    {
        line = line.Trim();
        float seconds = 1f;
        if (line == "help")
        {
            return Help;
        }
        if (line == "quit")
        {
            Application.Quit();
            // A single frame is enough: the engine saves PlayerPrefs and sets HasQuit at the end
            // of the frame in which quit was asked for.
            seconds = Engine.FrameTime;
        }
        else if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out float wait))
        {
            seconds = wait;
        }
        else if (!Press(line))
        {
            return $"'{line}' is no command here; help lists them.";
        }
        Engine.Run(seconds);
        return Screen();
    }

    internal static void ClearButtons()
    {
        _buttons.Clear();
        _layers.Clear();
    }

    // A layer that, while it shows, covers every button but those of its own commands.
    internal static void Layer(GameObject layer, params string[] commands) => _layers.Add((layer, commands));

    internal static void Button(string command, Component button, Action call) => _buttons[command] = (button, _ => call());

    internal static void Button(string command, Component button, Action<string> call) => _buttons[command] = (button, call);

    public static bool Press(string line)
    {
        string command = line;
        string argument = null;
        int space = line.IndexOf(' ');
        // The whole line is tried first so that commands with spaces, such as "close option",
        // match; otherwise the first word is the command and the rest its argument, so "name
        // Alice" gives "name" and "Alice".
        if (!_buttons.ContainsKey(line) && space > 0)
        {
            command = line.Substring(0, space);
            argument = line.Substring(space + 1);
        }
        if (!_buttons.TryGetValue(command, out var button))
        {
            return false;
        }
        // A known button that is hidden, or covered by an active layer, is skipped silently yet
        // still returns true, so the clock runs as it would after a real press.
        if (button.Button.gameObject.activeInHierarchy && _layers.All(l => !l.Layer.activeInHierarchy || l.Commands.Contains(command)))
        {
            try
            {
                button.Call(argument);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }
        return true;
    }

    public static string Screen()
    {
        var screen = new StringBuilder($"[{Engine.Scene}]").AppendLine();
        foreach (var gameObject in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var image = gameObject.GetComponent<Image>();
            if (image?.sprite != null)
            {
                screen.AppendLine($"  {gameObject.name}: {image.sprite.name}");
            }
            var text = gameObject.GetComponent<Text>()?.text ?? gameObject.GetComponent<InputField>()?.text;
            if (!string.IsNullOrEmpty(text))
            {
                screen.AppendLine($"  {gameObject.name}: {text.Replace("\n", "\n    ")}");
            }
        }
        foreach (var sound in Engine.Sounds)
        {
            screen.AppendLine($"  ♪ {sound}");
        }
        // Clearing here means each screen lists only the sounds started since the previous one.
        Engine.Sounds.Clear();
        if (Engine.HasQuit)
        {
            screen.AppendLine("(the game has closed)");
        }
        return screen.ToString().TrimEnd();
    }
}
