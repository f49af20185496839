/*
 * Stores all persistent game state in PlayerPrefs, and each setter calls Save right away. Bools
 * are stored as 1 or 0, and the dress is stored as its enum name. Story progress is stored as a
 * script name plus the number of commands still queued. Loading clears the given queue, runs the
 * named script, and drops commands from the front until the saved remaining count is left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GameSave {

    public static int LovePoint {
        get => PlayerPrefs.GetInt("LovePoint", 0);
        set {
            PlayerPrefs.SetInt("LovePoint", value);
            PlayerPrefs.Save();
        }
    }
    public static bool LovePointEvent {
        // Any stored value other than 1, including an absent key, reads as false.
        get => PlayerPrefs.GetInt("LovePointEvent", 0).Equals(1);
        set {
            if (value == true)
                PlayerPrefs.SetInt("LovePointEvent", 1);

            else
                PlayerPrefs.SetInt("LovePointEvent", 0);

            PlayerPrefs.Save();
        }
    }
    public static string Name {
        get => PlayerPrefs.GetString("Name", string.Empty);
        set {
            PlayerPrefs.SetString("Name", value);
            PlayerPrefs.Save();
        }
    }

    public static bool NotingMode {
        get => PlayerPrefs.GetInt("Body-Noting", 0).Equals(1);
        set {
            if (value == true)
                PlayerPrefs.SetInt("Body-Noting", 1);

            else
                PlayerPrefs.SetInt("Body-Noting", 0);

            PlayerPrefs.Save();
        }
    }
    public static DressType BodyDress {
        // School is the default when the key is absent, and GetDressType also falls back to School
        // for an unknown name.
        get => GetDressType(PlayerPrefs.GetString("Body-Dress", DressType.School.ToString()));
        set {
            PlayerPrefs.SetString("Body-Dress", value.ToString());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Compares the string against each enum name. A string that matches none returns School.
    /// </summary>
    private static DressType GetDressType(string str) {
        if (str.Equals(DressType.Bikini.ToString())) {
            return DressType.Bikini;
        }
        else if (str.Equals(DressType.Binil.ToString())) {
            return DressType.Binil;
        }
        else if (str.Equals(DressType.Bunny.ToString())) {
            return DressType.Bunny;
        }
        else if (str.Equals(DressType.King.ToString())) {
            return DressType.King;
        }
        else if (str.Equals(DressType.Maid.ToString())) {
            return DressType.Maid;
        }
        else if (str.Equals(DressType.Natural.ToString())) {
            return DressType.Natural;
        }
        else if (str.Equals(DressType.School.ToString())) {
            return DressType.School;
        }
        return DressType.School;
    }

    /// <summary>
    /// The count stored is the number of commands still queued. GameSystem.TouchEvent passes
    /// _commands.Count here.
    /// </summary>
    public static void SaveScript(string name, int count) {
        PlayerPrefs.SetString("ScriptName", name);
        PlayerPrefs.SetInt("ScriptCount", count);
        PlayerPrefs.Save();
    }

    public static void SaveSubScript(string name, int count) {
        PlayerPrefs.SetString("SubScriptName", name);
        PlayerPrefs.SetInt("SubScriptCount", count);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Example: if the script queues 10 commands and the saved count is 4, six are dequeued so play
    /// resumes with 4 left. A saved count of 0 skips trimming, so the whole script stays queued.
    /// </summary>
    public static void LoadScript(Queue<GameSystem.Command> commandQueue) {
        commandQueue.Clear();

        ExecuteScript(PlayerPrefs.GetString("ScriptName", string.Empty));

        var savedCount = PlayerPrefs.GetInt("ScriptCount", 0);

        if (savedCount.Equals(0) == false) {
            while (commandQueue.Count.Equals(savedCount) == false) {
                commandQueue.Dequeue();
            }
        }
    }

    public static void LoadSubScript(Queue<SubMessageSystem.Command> commandQueue) {
        commandQueue.Clear();

        // The default "none" matches the case in ExecuteScript that creates no script, so an
        // unsaved sub-script runs nothing.
        ExecuteScript(PlayerPrefs.GetString("SubScriptName", "none"));

        var savedCount = PlayerPrefs.GetInt("SubScriptCount", 0);

        if (savedCount.Equals(0) == false) {
            while (commandQueue.Count.Equals(savedCount) == false) {
                commandQueue.Dequeue();
            }
        }
    }

    /// <summary>
    /// Creates the NovelText subclass that matches the name and calls Execute on it. "none" runs
    /// nothing, and any name not listed runs FirstText.
    /// </summary>
    public static void ExecuteScript(string scriptName) {
        NovelText text = null;

        switch (scriptName) {
            case "FirstText":
                text = new FirstText();
                break;
            case "SecondText":
                text = new SecondText();
                break;
            case "ThirdText":
                text = new ThirdText();
                break;
            case "ThirdText_1":
                text = new ThirdText_1();
                break;
            case "ThirdText_2":
                text = new ThirdText_2();
                break;
            case "ThirdText_3":
                text = new ThirdText_3();
                break;
            case "FourthText":
                text = new FourthText();
                break;
            case "FourthText_1":
                text = new FourthText_1();
                break;
            case "FourthText_2":
                text = new FourthText_2();
                break;
            case "FiftText":
                text = new FiftText();
                break;
            case "SixthText":
                text = new SixthText();
                break;
            case "EighthText":
                text = new EighthText();
                break;
            case "MidTouchText1":
                text = new MidTouchText1();
                break;
            case "MidTouchText2":
                text = new MidTouchText2();
                break;
            case "none":
                break;
            default:
                text = new FirstText();
                break;
        }

        if (text != null)
            text.Execute();
    }


    public static bool IsPlayDressEvent(DressType type) {
        // No default is passed, so an absent key reads as 0 and the event counts as not played.
        return PlayerPrefs.GetInt($"DressEvent-{type.ToString()}").Equals(1);
    }

    public static void PlayDressEvent(DressType type, bool value) {
        if(value == true)
            PlayerPrefs.SetInt($"DressEvent-{type.ToString()}", 1);
        
        else
            PlayerPrefs.SetInt($"DressEvent-{type.ToString()}", 0);
        
        PlayerPrefs.Save();
    }


    /// <summary>
    /// Stores which BGM is playing so GameSystem.Awake can restart the same clip after a reload.
    /// </summary>
    public static void SetBGM(bool endingBGM) {
        if(endingBGM) {
            PlayerPrefs.SetInt("BGM", 1);
        }
        else {
            PlayerPrefs.SetInt("BGM", 0);
        }
        PlayerPrefs.Save();
    }

    public static bool GetBGM() {
        return PlayerPrefs.GetInt("BGM", 0).Equals(1);
    }
}
