/*
 * Pins down, one at a time, the rules beneath the job tests. They cover the bar layout at two
 * screen sizes, the blink period, which button a style name highlights, and how resume rebuilds
 * each stage. They also cover how the trackable handler toggles renderers and colliders, and the
 * Tools helpers on a small hand-built tree. Most tests call the behaviours directly rather than
 * waiting, so each rule is checked without a whole job's timing.
 */
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>The rules that the jobs rest on, where a fault would hide.</summary>
public class RuleTests
{
    [Fact]
    public void ScreenGui_ScalesTheBarByTheSmallerRatioOfItsOrientation()
    {
        // The box ends at the screen's bottom edge: 1536 - 100 = 1436 and 1280 - 50 = 1230.
        // Buttons sit a tenth of the box height below its top (10 and 5). The landscape 2048x1536
        // sizes are exactly twice the portrait 768x1280 ones: box 100 vs 50, button 256x86 vs
        // 128x43.
        EnterAR(2048, 1536);
        Assert.Equal(new Rect(0, 1436, 2048, 100), Drawn("Box", "").rect);
        Assert.Equal(new Rect(130, 1446, 256, 86), Drawn("Button", "btnImplementationState").rect);
        EnterAR(768, 1280);
        Assert.Equal(new Rect(0, 1230, 768, 50), Drawn("Box", "").rect);
        Assert.Equal(new Rect(343, 1235, 128, 43), Drawn("Button", "bornState").rect);
        NoErrors();
    }

    [Fact]
    public void BlinkAni_TogglesBetweenATextureAndItsHighlight()
    {
        EnterAR();
        ScreenGui gui = Get<ScreenGui>("ScreenUI");
        // Two rounds: the first flip must reach the highlight, the second must return to plain.
        foreach (string expected in new[] { "orange_highlight", "orange" })
        {
            string before = gui.btnCellState.normal.background.name;
            int calls = 0;
            // Calls blinkAni until the texture changes, capped at 30 so a stuck blink fails
            // instead of looping. A flip is expected after 20 to 22 calls.
            while (gui.btnCellState.normal.background.name == before && calls < 30)
            {
                gui.blinkAni(gui.btnCellState);
                calls++;
            }
            Assert.Equal(expected, gui.btnCellState.normal.background.name);
            Assert.InRange(calls, 20, 22);
        }
    }

    [Fact]
    public void UpdateButtonClickState_HighlightsOneButtonPerStyleName()
    {
        EnterAR();
        ScreenGui gui = Get<ScreenGui>("ScreenUI");
        // Cases run in order and share state: unknown keeps the green highlight left by the
        // previous case, while an empty name resets all three to plain.
        string[][] cases =
        {
            new[] { "btnImplementationState", "purple_highlight", "orange", "green" },
            new[] { "btnCellState", "purple", "orange_highlight", "green" },
            new[] { "bornState", "purple", "orange", "green_highlight" },
            new[] { "unknown", "purple", "orange", "green_highlight" },
            new[] { "", "purple", "orange", "green" },
        };
        foreach (string[] c in cases)
        {
            gui.updateButtonClickState(c[0]);
            Assert.Equal(new[] { c[1], c[2], c[3] }, new[] { gui.btnImplementationState.normal.background.name,
                         gui.btnCellState.normal.background.name, gui.bornState.normal.background.name });
        }
    }

    [Fact]
    public void Resume_RebuildsTheViewOfEachStage()
    {
        EnterAR();
        MainApplication app = Get<MainApplication>("ScreenUI");
        object[][] cases =
        {
            new object[] { KGameStage.stage_normal, "Uterus_whole", "cell001", 0.2f },
            new object[] { KGameStage.stage_felization, "cell001", "Uterus_whole", 0.2f },
            new object[] { KGameStage.stage_felizationStep2, "Rectangle001", "cell001", 0.2f },
            new object[] { KGameStage.stage_implementation1, "cell", "Uterus_SectionBack", 0.8f },
            new object[] { KGameStage.stage_implementation2, "Uterus_SectionBack", "cell", 0.2f },
            new object[] { KGameStage.stage_develop_end, "develop-cell", "Uterus_SectionBack", 0.2f },
        };
        foreach (object[] c in cases)
        {
            // Each case loses the target first, so resume always starts from pause. Each row gives
            // a stage, an object resume must show, one it must hide, and the light intensity.
            Do("lose");
            StageMgr.sharedMgr().gameStage = (KGameStage)c[0];
            app.resume();
            Assert.True(Shown((string)c[1]), c[0] + " shows " + c[1]);
            Assert.False(Shown((string)c[2]), c[0] + " hides " + c[2]);
            Assert.Equal((float)c[3], LightIntensity);
            Assert.Equal(KStage.stage_resume, StageMgr.sharedMgr().stage);
            Assert.False(AudioListener.pause);
        }
        NoErrors();
    }

    [Fact]
    public void DefaultTrackableEventHandler_ShowsOnExtendedTrackingAndHidesOnNotFound()
    {
        EnterAR();
        // A collider is added to cell001 so the handler is seen toggling colliders as well as
        // renderers.
        Collider collider = GameObject.Find("cell001").AddComponent<Collider>();
        DefaultTrackableEventHandler handler = Get<DefaultTrackableEventHandler>("ImageTarget");
        Renderer[] all = GameObject.Find("ImageTarget").transform.GetComponentsInChildren<Renderer>();
        handler.OnTrackableStateChanged(TrackableBehaviour.Status.TRACKED, TrackableBehaviour.Status.NOT_FOUND);
        Assert.All(all, r => Assert.False(r.enabled));
        Assert.False(collider.enabled);
        // EXTENDED_TRACKED counts as found and re-enables everything.
        handler.OnTrackableStateChanged(TrackableBehaviour.Status.NOT_FOUND, TrackableBehaviour.Status.EXTENDED_TRACKED);
        Assert.All(all, r => Assert.True(r.enabled));
        Assert.True(collider.enabled);
    }

    [Fact]
    public void Tools_FindShowFadeHideAndShadeWholeTrees()
    {
        Open();
        GameObject root = new GameObject("root");
        Renderer rootRenderer = root.AddComponent<MeshRenderer>();
        rootRenderer.sharedMaterials = new[] { Placeholder(new Color(1f, 0f, 0f, 1f)), Placeholder(new Color(0f, 1f, 0f, 1f)) };
        GameObject child = new GameObject("child");
        child.transform.parent = root.transform;
        Renderer childRenderer = child.AddComponent<MeshRenderer>();
        childRenderer.sharedMaterial = Placeholder(new Color(0f, 0f, 1f, 1f));
        // The grandchild shares the name child, so the FindChild check below shows the shallower
        // match is returned.
        GameObject grandchild = new GameObject("child");
        grandchild.transform.parent = child.transform;

        // FindChild matches the root itself and gives null for an absent name.
        Assert.Same(root.transform, Tools.FindChild(root.transform, "root"));
        Assert.Same(child.transform, Tools.FindChild(root.transform, "child"));
        Assert.Null(Tools.FindChild(root.transform, "missing"));

        Tools.setVisibleAll(root.transform, false);
        Assert.False(rootRenderer.enabled || childRenderer.enabled);
        Tools.setVisibleAll(root.transform, true);
        Assert.True(rootRenderer.enabled && childRenderer.enabled);

        // Opacity changes only alpha, on each of the root's materials and on the child's, keeping
        // red, green and blue.
        Tools.setOpacityAll(root.transform, 0.5f);
        Assert.Equal(new[] { new Color(1f, 0f, 0f, 0.5f), new Color(0f, 1f, 0f, 0.5f) }, System.Array.ConvertAll(rootRenderer.sharedMaterials, m => m.color));
        Assert.Equal(new Color(0f, 0f, 1f, 0.5f), childRenderer.sharedMaterial.color);

        Tools.changeShaderAll(rootRenderer, "Transparent/Diffuse");
        Assert.All(rootRenderer.sharedMaterials, m => Assert.Equal("Transparent/Diffuse", m.shader.name));

        // hide takes an object name, and both disables the renderer and drops every material's
        // alpha to 0.
        Tools.hide("root");
        Assert.False(rootRenderer.enabled);
        Assert.Equal(new[] { new Color(1f, 0f, 0f, 0f), new Color(0f, 1f, 0f, 0f) }, System.Array.ConvertAll(rootRenderer.sharedMaterials, m => m.color));

        // A square screen, 800x800, counts as portrait.
        Assert.True(Tools.isPortrait(768, 1024));
        Assert.True(Tools.isPortrait(800, 800));
        Assert.False(Tools.isPortrait(1024, 768));
    }

    static Material Placeholder(Color color)
    {
        // Copies the loaded material because Resources.Load returns the same cached object each
        // call. Setting its color directly would leak into every later load.
        Material m = new Material((Material)Resources.Load("Model/zygote"));
        m.color = color;
        return m;
    }
}
