using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes as the program does, through its commands.</summary>
static class Scene
{
    static int errors;

    public static void Open(int width = 1024, int height = 768, bool continuousFocus = true)
    {
        Program.Start(width, height, continuousFocus);
        errors = Player.errorCount;
    }

    /// <summary>Past the splash into the AR scene, with the image target found.</summary>
    public static void EnterAR(int width = 1024, int height = 768, bool continuousFocus = true)
    {
        Open(width, height, continuousFocus);
        Do("wait 2.1", "find", "wait 0.1");
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Assert.DoesNotContain("unknown", Program.Run(command));
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static bool Shown(string name)
    {
        return Get<Renderer>(name).enabled;
    }

    public static float Alpha(string name)
    {
        return Get<Renderer>(name).sharedMaterial.color.a;
    }

    public static KGameStage Stage
    {
        get { return StageMgr.sharedMgr().gameStage; }
    }

    public static float LightIntensity
    {
        get { return Get<Light>("Point light").intensity; }
    }

    /// <summary>The control of that kind and style that OnGUI drew in the last frame.</summary>
    public static GUI.Control Drawn(string kind, string style)
    {
        return GUI.drawn.Find(c => c.kind == kind && c.style == style);
    }

    public static string Background(string style)
    {
        return Drawn("Button", style).background.name;
    }

    public static void NoErrors()
    {
        Assert.Equal(errors, Player.errorCount);
    }
}
