// The program's start: does the host's part for the scripts in src/. It loads level 0, runs
// frames of 1/30 s, and takes one command a line on standard input until it ends.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Length of each frame handed to Player.Frame, and the unit that wait turns seconds into.
    /// </summary>
    public const float FrameTime = 1f / 30f;

    /// <summary>
    /// Frames since the loaded level last changed: 0 on the frame in which it changes, then one
    /// more on each later frame.
    /// </summary>
    static int levelFrames;

    /// <summary>Arguments: [WIDTH HEIGHT] [--no-continuous-focus].</summary>
    public static int Main(string[] args)
    {
        int width = 1024;
        int height = 768;
        bool continuousFocus = true;
        // The first number is the width and the second the height. A third number, a non-positive
        // one or any other word prints the usage and returns 2, so 800 alone gives 800 by 768.
        int numbers = 0;
        foreach (string arg in args)
        {
            int value;
            if (arg == "--no-continuous-focus")
                continuousFocus = false;
            else if (numbers < 2 && int.TryParse(arg, out value) && value > 0)
            {
                if (numbers++ == 0)
                    width = value;
                else
                    height = value;
            }
            else
            {
                Console.Error.WriteLine("usage: Example [WIDTH HEIGHT] [--no-continuous-focus]");
                return 2;
            }
        }
        Start(width, height, continuousFocus);
        string line;
        // Blank lines are skipped, and Write adds no newline because each reply already ends in
        // one.
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                Console.Write(Run(line));
        }
        return 0;
    }

    /// <summary>Sets up the screen and camera, registers the scenes and loads level 0.</summary>
    public static void Start(int width, int height, bool continuousFocus)
    {
        Screen.width = width;
        Screen.height = height;
        // Without continuous focus, CameraDevice.SetFocusMode(FOCUS_MODE_CONTINUOUSAUTO) returns
        // false and keeps the current mode.
        CameraDevice.Instance.SupportedFocusModes = continuousFocus
            ? new[] { CameraDevice.FocusMode.FOCUS_MODE_NORMAL, CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO }
            : new[] { CameraDevice.FocusMode.FOCUS_MODE_NORMAL, CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO };
        // The builders are added with Player.AddLevel here, before the load of level 0.
        Scenes.Register();
        Application.LoadLevel(0);
        Frame();
    }

    /// <summary>Runs one command and answers with what it prints, ending with the status line.</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        StringBuilder output = new StringBuilder();
        float a = 0f;
        float b = 0f;
        string command = words.Length == 0 ? string.Empty : words[0];
        int arity = command == "wait" ? 1 : command == "tap" ? 2 : 0;
        if (command != "wait" && command != "tap" && command != "lose" && command != "find" && command != "show")
            return "unknown command: " + line.Trim() + "\n";
        // The word count must be exactly arity plus one, so 'tap 10' and 'show now' are both
        // refused. A refused line gets no status line and runs no frame.
        if (words.Length != arity + 1 || (arity > 0 && !Number(words[1], out a)) || (arity > 1 && !Number(words[2], out b)) || (command == "wait" && a < 0))
            return "bad number in: " + line.Trim() + "\n";

        if (command == "wait")
        {
            // Seconds round to whole frames: wait 1 runs 30 frames, and wait 0.01 runs none, as
            // 0.3 rounds to 0.
            for (int i = (int)Math.Round(a / FrameTime); i > 0; i--)
                Frame();
        }
        else if (command == "tap")
        {
            // One frame follows the tap so that a GUI.Button drawn in that frame can take it; the
            // origin is at the top left.
            Player.Tap(a, b);
            Frame();
        }
        else if (command == "lose" || command == "find")
        {
            // Only the first trackable found changes status, and no frame runs.
            TrackableBehaviour target = (TrackableBehaviour)UnityEngine.Object.FindObjectOfType(typeof(TrackableBehaviour));
            if (target)
                target.SetStatus(command == "lose" ? TrackableBehaviour.Status.NOT_FOUND : TrackableBehaviour.Status.TRACKED);
            else
                output.Append("no image target in this scene\n");
        }
        else
        {
            Show(output);
        }
        // Every accepted command ends with the status line, so for show it appears twice.
        output.Append(Status()).Append('\n');
        return output.ToString();
    }

    /// <summary>One frame; the tracker reports NOT_FOUND after the first frame of level 1.</summary>
    static void Frame()
    {
        int before = Application.loadedLevel;
        Player.Frame(FrameTime);
        levelFrames = Application.loadedLevel == before ? levelFrames + 1 : 0;
        // Sent once per entry into level 1, on its first whole frame; the reply is dropped, so
        // nothing of it reaches standard output.
        if (Application.loadedLevel == 1 && levelFrames == 1)
            Run("lose");
    }

    static bool Number(string word, out float value)
    {
        // Invariant culture, so 0.5 parses and 0,5 does not; NaN and infinities are refused.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value) && !float.IsNaN(value) && !float.IsInfinity(value);
    }

    static string Status()
    {
        return string.Format(CultureInfo.InvariantCulture, "time {0:0.00} gameStage {1} stage {2} errors {3}",
                             Time.time, StageMgr.sharedMgr().gameStage, StageMgr.sharedMgr().stage, Player.errorCount);
    }

    static void Show(StringBuilder output)
    {
        // Level 0 builds no Point light, so light prints as '-' there.
        GameObject light = GameObject.Find("Point light");
        output.AppendFormat(CultureInfo.InvariantCulture, "{0} light {1} focus {2}\n", Status(),
                            light ? light.light.intensity.ToString(CultureInfo.InvariantCulture) : "-", CameraDevice.Instance.CurrentFocusMode);
        // Controls of the last frame; a control with no style or an unnamed one shows style '-'.
        foreach (GUI.Control c in GUI.drawn)
            output.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} \"{2}\" style {3} background {4}\n", c.kind, c.rect, c.text,
                                c.style.Length > 0 ? c.style : "-", c.background ? c.background.name : "-");
        foreach (GUITexture t in UnityEngine.Object.FindObjectsOfType(typeof(GUITexture)))
            output.AppendFormat(CultureInfo.InvariantCulture, "GUITexture {0} pixelInset {1}\n", t.name, t.pixelInset);
        foreach (Renderer r in UnityEngine.Object.FindObjectsOfType(typeof(Renderer)))
        {
            // Disabled renderers are skipped, and a renderer without a material prints alpha 0 and
            // texture '-'.
            if (!r.enabled)
                continue;
            Material m = r.sharedMaterial;
            output.AppendFormat(CultureInfo.InvariantCulture, "renderer {0} alpha {1:0.00} texture {2}\n", r.name,
                                m ? m.color.a : 0f, m && m.mainTexture ? m.mainTexture.name : "-");
        }
    }
}
