/*
 * Drives whole user journeys through the Scene helpers. Each test enters the scene and issues step
 * strings through Do that name taps, waits, and target loss and recovery. It then asserts what is
 * shown, alpha, textures, game stage, light intensity and button backgrounds at chosen moments.
 * Waits add up, so each check holds at the running total of seconds since the step that started
 * the job. Small helpers build throwaway objects carrying a renderer, Fade, Scale or MaskOut
 * behaviour so that single actions can be checked on their own. All tests but the sound one end
 * with NoErrors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Scene;

/// <summary>One test a job of shared/jobs.md, started as its user starts it.</summary>
public class JobTests
{
    /// <summary>
    /// Step strings for Do, each a tap at a GUI point on the button bar. The tests show Purple
    /// starting fertilisation, Orange cell division, Green birth, and Replay returning to the
    /// normal stage.
    /// </summary>
    const string Replay = "tap 40 740", Purple = "tap 150 745", Orange = "tap 280 745", Green = "tap 400 745";

    /// <summary>
    /// Objects of each job's view that the reset and tracking tests expect hidden, grouped so
    /// AllHidden can check several jobs in one call.
    /// </summary>
    static readonly string[] OvaryParts = { "Text-spermv2", "cell001" };
    static readonly string[] CellParts = { "cell", "oviductTurn-im" };
    static readonly string[] ImplantationParts = { "Uterus_SectionBack", "cell-shell" };

    /// <summary>
    /// Fails on the first object still shown, using its name as the assertion message.
    /// </summary>
    static void AllHidden(params string[][] groups)
    {
        foreach (string[] parts in groups)
            foreach (string part in parts)
                Assert.False(Shown(part), part);
    }

    /// <summary>Within 0.8 s the button's texture turns between the plain one and its highlight.</summary>
    static void AssertBlinks(string style, string texture)
    {
        // Both samples go into a SortedSet, so an unchanged texture collapses to one entry and
        // fails. The plain name sorts before its _highlight form, giving e.g. {orange,
        // orange_highlight} whichever came first.
        string before = Background(style);
        Do("wait 0.8");
        Assert.Equal(new[] { texture, texture + "_highlight" }, new SortedSet<string> { before, Background(style) });
    }

    [Fact]
    public void Splash_LaysOutForTheScreenThenLoadsLevel1After2Seconds()
    {
        // The level is still 0 at 1.9 s and 1 by 2.1 s, so the switch falls between. At 1024x768,
        // bg's inset is the screen size offset by minus half of it, -512 and -384.
        Open(1024, 768);
        Do("wait 1.9");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(new Rect(-64, -64, 128, 128), Get<GUITexture>("logo").pixelInset);
        Assert.Equal(new Rect(-577, 200, 347, 130), Get<GUITexture>("text").pixelInset);
        Assert.Equal(new Rect(412, -300, 160, 58), Get<GUITexture>("Dorlezo").pixelInset);
        Assert.Equal(new Rect(-512, -384, 1024, 768), Get<GUITexture>("bg").pixelInset);
        Do("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);

        // A portrait 1536x2048 layout checked shortly after opening: the text grows to 694x260 and
        // Dorlezo moves to a negative y.
        Open(1536, 2048);
        Do("wait 0.1");
        Assert.Equal(new Rect(-694, 800, 694, 260), Get<GUITexture>("text").pixelInset);
        Assert.Equal(new Rect(-160, -800, 320, 116), Get<GUITexture>("Dorlezo").pixelInset);
        NoErrors();
    }

    [Fact]
    public void Replay_ShowsTheUterusAndResetsTheBar()
    {
        EnterAR();
        // Replay 2 s into a job must undo it. The checks cover the whole uterus, every job's
        // parts, the normal stage, all three plain button textures and the 0.2 light.
        Do(Orange, "wait 2", Replay, "wait 0.1");
        Assert.True(Shown("Uterus_whole"));
        AllHidden(OvaryParts, CellParts, ImplantationParts, new[] { "week39" });
        Assert.Equal(KGameStage.stage_normal, Stage);
        Assert.Equal("purple", Background("btnImplementationState"));
        Assert.Equal("orange", Background("btnCellState"));
        Assert.Equal("green", Background("bornState"));
        Assert.Equal(0.2f, LightIntensity);
        NoErrors();
    }

    [Fact]
    public void Fertilisation_PlaysBothStepsThenBlinksTheCellButton()
    {
        EnterAR();
        // One second in, the stage is felization and the ovary label is mid-fade, with alpha
        // strictly between 0 and 1.
        Do(Purple, "wait 1");
        Assert.Equal(KGameStage.stage_felization, Stage);
        Assert.False(Shown("Uterus_whole"));
        Assert.InRange(Alpha("Text-ovary"), 0.01f, 0.99f);
        // Times from the tap: step 2 by 5 s, sperm label fully shown by 9.5 s.
        Do("wait 4");
        Assert.Equal(KGameStage.stage_felizationStep2, Stage);
        Do("wait 4.5");
        Assert.True(Shown("Text-spermv2"));
        Assert.True(Alpha("Text-spermv2") >= 1f);
        // At 18.7 s cell001 must be green (0, 0.5647, 0) within 0.05 per channel and the zygote
        // label fully shown. By 24.2 s the stage has ended and the cell button blinks.
        Do("wait 9.2");
        Color cell = Get<Renderer>("cell001").sharedMaterial.color;
        Assert.Equal(0f, cell.r, 0.05f);
        Assert.Equal(0.5647f, cell.g, 0.05f);
        Assert.Equal(0f, cell.b, 0.05f);
        Assert.True(Alpha("Text-zygotev2") >= 1f);
        Do("wait 5.5");
        Assert.Equal(KGameStage.stage_felization_end, Stage);
        AssertBlinks("btnCellState", "orange");
        NoErrors();
    }

    [Fact]
    public void CellDivision_RunsItsFramesThenPlaysTheImplantation()
    {
        EnterAR();
        Do(Orange, "wait 1");
        // One second later the cell texture's name must sort after the first one, so the division
        // frames advance in ordinal name order. The oviduct frame and the 0.8 light belong to this
        // stage.
        string first = Get<Renderer>("cell").sharedMaterial.mainTexture.name;
        Do("wait 1");
        Assert.True(string.CompareOrdinal(Get<Renderer>("cell").sharedMaterial.mainTexture.name, first) > 0);
        Assert.StartsWith("oviduct-3_", Get<Renderer>("oviductTurn-im").sharedMaterial.mainTexture.name);
        Assert.Equal(0.8f, LightIntensity);
        // Times from the tap: embryo label by 9 s and cell-division label by 17 s. The
        // implantation stage, its section view and the 0.2 light come by 21 s, the lining label by
        // 25.5 s, and the implantation label by 35.5 s. The end, with the born button blinking,
        // comes by 40.5 s.
        Do("wait 7");
        Assert.True(Alpha("Text-embryo") >= 1f);
        Do("wait 8");
        Assert.True(Alpha("Text-cell division") >= 1f);
        Do("wait 4");
        Assert.Equal(KGameStage.stage_implementation2, Stage);
        Assert.True(Shown("Uterus_SectionBack"));
        AllHidden(CellParts);
        Assert.Equal(0.2f, LightIntensity);
        Do("wait 4.5");
        Assert.True(Alpha("Text-uterineliningv2") >= 1f);
        Do("wait 10");
        Assert.True(Alpha("Text-implantationv2") >= 1f);
        Do("wait 5");
        Assert.Equal(KGameStage.stage_implementation_end, Stage);
        AssertBlinks("bornState", "green");
        NoErrors();
    }

    [Fact]
    public void Birth_ShowsTheWeeksInTurnAndLeavesWeek39()
    {
        EnterAR();
        // Weeks appear in turn. Week 4 with its labels shows by 5 s. Week013 shows by 20 s, after
        // week8 has faded to 0. Week 39 shows by 35 s, after week013 has faded. The stage still
        // reads develop_week4 and the born button is highlighted.
        Do(Green, "wait 1");
        Assert.InRange(Alpha("develop-cell"), 0.01f, 0.99f);
        Do("wait 4");
        foreach (string part in new[] { "4week", "Text-4", "4-weeks-cn" })
            Assert.True(Shown(part) && Alpha(part) >= 1f, part);
        Assert.False(Shown("week8"));
        Do("wait 15");
        foreach (string part in new[] { "week013", "Text-20", "20-weeks-cn" })
            Assert.True(Shown(part) && Alpha(part) >= 1f, part);
        Assert.True(Alpha("week8") <= 0f);
        Do("wait 15");
        foreach (string part in new[] { "week39", "Text-39", "39-weeks-cn" })
            Assert.True(Shown(part) && Alpha(part) >= 1f, part);
        Assert.True(Alpha("week013") <= 0f);
        Assert.Equal(KGameStage.stage_develop_week4, Stage);
        Assert.Equal("green_highlight", Background("bornState"));
        // By 41 s the stage has ended. The 4week y angle, near -1925, must not change a second
        // later, so the turning stops with the job and the button returns to plain green.
        Do("wait 6");
        Assert.Equal(KGameStage.stage_develop_end, Stage);
        float turned = GameObject.Find("4week").transform.localEulerAngles.y;
        Assert.InRange(turned, -1926f, -1923f);
        Do("wait 1");
        Assert.Equal(turned, GameObject.Find("4week").transform.localEulerAngles.y);
        Assert.Equal("green", Background("bornState"));
        Assert.True(Shown("week39"));
        NoErrors();
    }

    [Fact]
    public void TargetLostAndFound_PausesThenRebuildsThePlayingStage()
    {
        EnterAR();
        Assert.True(Shown("Uterus_whole"));
        AllHidden(OvaryParts, CellParts, ImplantationParts);
        // Orange plus 21 s reaches implementation2, as in the cell-division test, so the loss
        // interrupts a playing stage.
        Do(Orange, "wait 21");
        Assert.Equal(KGameStage.stage_implementation2, Stage);
        // Losing the target must disable every renderer under ImageTarget, draw no buttons, pause
        // audio and set the pause stage.
        Do("lose", "wait 0.1");
        Assert.DoesNotContain(GameObject.Find("ImageTarget").transform.GetComponentsInChildren<Renderer>(), r => r.enabled);
        Assert.DoesNotContain(GUI.drawn, c => c.kind == "Button");
        Assert.True(AudioListener.pause);
        Assert.Equal(KStage.stage_pause, StageMgr.sharedMgr().stage);
        // Finding the target must unpause and rebuild the implantation view rather than the
        // uterus. The stage still reaches its end between 19 and 20.5 s after the rebuild.
        Do("find", "wait 0.1");
        Assert.False(AudioListener.pause);
        Assert.Equal(KStage.stage_resume, StageMgr.sharedMgr().stage);
        Assert.True(Shown("Uterus_SectionBack"));
        AllHidden(CellParts, new[] { "Uterus_whole" });
        Assert.Equal(0.2f, LightIntensity);
        Do("wait 19");
        Assert.Equal(KGameStage.stage_implementation2, Stage);
        Do("wait 1.5");
        Assert.Equal(KGameStage.stage_implementation_end, Stage);
        NoErrors();
    }

    [Fact]
    public void TapToFocus_AsksForContinuousThenTriggerAutofocus()
    {
        EnterAR();
        // A tap away from the bar sets the focus mode. With EnterAR's defaults the request is
        // CONTINUOUSAUTO, and with false as the third argument it is TRIGGERAUTO.
        Do("tap 500 100");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO, CameraDevice.Instance.CurrentFocusMode);
        EnterAR(1024, 768, false);
        Do("tap 500 100");
        Assert.Equal(CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO, CameraDevice.Instance.CurrentFocusMode);
        NoErrors();
    }

    [Fact]
    public void ARPlumbing_FactoryAddsTheConcreteBehavioursAndMaskOutMasks()
    {
        EnterAR();
        // The factory and scene must hold the concrete subclasses, not their bases.
        Assert.IsType<AndroidUnityPlayer>(Get<QCARBehaviour>("ARCamera").mAndroidUnityPlayer);
        Assert.IsType<ImageTargetBehaviour>(Get<TrackableBehaviour>("ImageTarget"));
        IBehaviourComponentFactory factory = BehaviourComponentFactory.Instance;
        Assert.IsType<VuforiaBehaviourComponentFactory>(factory);
        GameObject go = new GameObject("added");
        Assert.IsType<VirtualButtonBehaviour>(factory.AddVirtualButtonBehaviour(go));
        Assert.IsType<TurnOffBehaviour>(factory.AddTurnOffBehaviour(go));
        Assert.IsType<MarkerBehaviour>(factory.AddMarkerBehaviour(go));
        Assert.IsType<MultiTargetBehaviour>(factory.AddMultiTargetBehaviour(go));
        Assert.IsType<CylinderTargetBehaviour>(factory.AddCylinderTargetBehaviour(go));
        Assert.IsType<WordBehaviour>(factory.AddWordBehaviour(go));

        // Each masked renderer starts with distinct copies of mask. So after one frame,
        // Assert.Same proves every material, whether one or three, was replaced by mask itself.
        Material mask = new Material(Get<Renderer>("cell001").sharedMaterial);
        Renderer one = Masked(factory, mask, 1);
        Renderer three = Masked(factory, mask, 3);
        Do("wait 0.1");
        Assert.Same(mask, one.sharedMaterial);
        Assert.All(three.sharedMaterials, m => Assert.Same(mask, m));

        // After Open, a directly constructed factory's MaskOut must not have applied the mask
        // within a frame.
        Open();
        Renderer off = Masked(new VuforiaBehaviourComponentFactory(), mask, 1);
        Do("wait 0.1");
        Assert.NotSame(mask, off.sharedMaterial);
        NoErrors();
    }

    static Renderer Masked(IBehaviourComponentFactory factory, Material mask, int materials)
    {
        // Gives the renderer `materials` separate copies of mask, then adds a MaskOut through the
        // given factory and points it at the original mask.
        GameObject go = new GameObject("masked");
        Renderer r = go.AddComponent<MeshRenderer>();
        Material[] own = new Material[materials];
        for (int i = 0; i < materials; i++)
            own[i] = new Material(mask);
        r.sharedMaterials = own;
        factory.AddMaskOutBehaviour(go).maskMaterial = mask;
        return r;
    }

    [Fact]
    public void SecondFertilisationView_HidesTheOvaryAndPlaysOvaryB()
    {
        EnterAR();
        // toFelizationStep2 is called directly, skipping the tap. Timings count from here: sperm
        // label by 11.5 s and gone by 14.5 s; cell001 on the zygote material with its label by
        // 22.5 s, label gone by 25.5 s.
        Get<Ovary>("fertilizationS13-a").toFelizationStep2();
        AllHidden(new[] { "Text-ovary", "ovum_line" });
        Assert.True(Shown("Rectangle001"));
        Assert.False(Shown("Text-sperm"));
        Do("wait 11.5");
        Assert.True(Shown("Text-sperm") && Alpha("Text-sperm") >= 1f);
        Do("wait 3");
        Assert.True(Alpha("Text-sperm") <= 0f);
        Do("wait 8");
        Assert.Equal("zygote", Get<Renderer>("cell001").sharedMaterial.name);
        Assert.True(Shown("Text-zygote") && Alpha("Text-zygote") >= 1f);
        Do("wait 3");
        Assert.True(Alpha("Text-zygote") <= 0f);
        NoErrors();
    }

    [Fact]
    public void SoundEffects_PlayOnceAtDoubleVolumeUnlessOff()
    {
        // Open alone suffices, because SoundMgr is driven directly on a bare object with an
        // AudioSource.
        Open();
        GameObject go = new GameObject("speaker");
        AudioSource source = go.AddComponent<AudioSource>();
        SoundMgr sound = SoundMgr.sharedSoundMgr();
        sound.play(go, "Sound/blank");
        // Exactly one shot, of the clip named after its file, blank, at volume 2.
        KeyValuePair<AudioClip, float> shot = Assert.Single(source.played);
        Assert.Equal("blank", shot.Key.name);
        Assert.Equal(2f, shot.Value);
        SoundMgr.stop(go, "Sound/blank");
        Assert.False(source.isPlaying);
        // SoundMgr comes from sharedSoundMgr, so isEnable is restored in finally. Left false, it
        // would silence sound in later tests.
        sound.isEnable = false;
        try
        {
            sound.play(go, "Sound/blank");
        }
        finally
        {
            sound.isEnable = true;
        }
        // Still one shot, since play adds nothing while disabled.
        Assert.Single(source.played);
    }

    [Fact]
    public void TimedActions_FadeAndScaleEndAsTheirKindSays()
    {
        EnterAR();
        Fade fadeIn = Faded(0f, f => f.fadeIn(f.transform, 1f));
        Fade fadeOut = Faded(1f, f => f.fadeOut(f.transform, 1f));
        Material green = new Material(fadeOut.renderer.sharedMaterial);
        green.color = new Color(0f, 1f, 0f, 1f);
        fadeOut.renderer.sharedMaterials = new[] { fadeOut.renderer.sharedMaterial, green };
        Fade inOut = Faded(0f, f => f.fadeInOut(f.transform, 1f, KFadeType.kfadeInOut));
        Scale to = Scaled(s => s.scaleTo(s.transform, 1f, 0.5f));
        Scale by = Scaled(s => s.scaleBy(s.transform, 1f, 0.5f));
        Scale to2 = Scaled(s => s.scaleTo(s.transform, 1f, 0.5f, 0.25f));
        Scale by2 = Scaled(s => s.scaleBy(s.transform, 1f, 0.5f, 0.25f));
        Transform other = new GameObject("other").transform;
        other.localScale = new Vector3(2f, 2f, 2f);
        Scale byOther = Scaled(s => s.scaleBy(other, 1f, 0.5f));
        Get<Uterus>("Uterus_02").fadeOut();
        // At 1.1 s fadeIn and fadeOut have ended. fadeOut zeroes alpha on both materials but keeps
        // red and green. inOut is above 0.8 but not ended. scaleTo 0.5 gives 0.5 and scaleBy 0.5
        // gives 1 + 0.5 = 1.5. The two-value forms set y separately and leave z at 1. scaleBy on
        // other, already 2, gives 2.5.
        Do("wait 1.1");
        Assert.True(fadeIn._isEnd && fadeIn.renderer.sharedMaterial.color.a >= 1f);
        Assert.True(fadeOut._isEnd);
        Material[] faded = fadeOut.renderer.sharedMaterials;
        Assert.True(faded[0].color.r == 1f && faded[1].color.g == 1f && faded[0].color.a <= 0f && faded[1].color.a <= 0f);
        Assert.False(inOut._isEnd);
        Assert.True(inOut.renderer.sharedMaterial.color.a > 0.8f);
        AssertScale(new Vector3(0.5f, 0.5f, 0.5f), to);
        AssertScale(new Vector3(1.5f, 1.5f, 1.5f), by);
        AssertScale(new Vector3(0.5f, 0.25f, 1f), to2);
        AssertScale(new Vector3(1.5f, 1.25f, 1f), by2);
        AssertScale(new Vector3(2.5f, 2.5f, 2.5f), byOther);
        // A second scaleTo retargets the same Scale from 0.5 to 2. By 2.2 s inOut has faded back
        // to 0, and Uterus_02's fadeOut has left Uterus_whole at alpha 0.
        to.scaleTo(to.transform, 1f, 2f);
        Do("wait 1.1");
        AssertScale(new Vector3(2f, 2f, 2f), to);
        Assert.True(inOut._isEnd && inOut.renderer.sharedMaterial.color.a <= 0f);
        Assert.True(Alpha("Uterus_whole") <= 0f);
        NoErrors();
    }

    /// <summary>
    /// Copies cell001's material so the fade touches no scene material, sets the start alpha,
    /// configures the Fade through start, then runs it via an ActionHandler.
    /// </summary>
    static Fade Faded(float alpha, System.Action<Fade> start)
    {
        GameObject go = new GameObject("faded");
        Renderer r = go.AddComponent<MeshRenderer>();
        r.sharedMaterial = new Material(Get<Renderer>("cell001").sharedMaterial);
        r.sharedMaterial.color = new Color(1f, 1f, 1f, alpha);
        Fade fade = go.AddComponent<Fade>();
        start(fade);
        go.AddComponent<ActionHandler>().runAction(fade);
        return fade;
    }

    /// <summary>
    /// Starts the Scale by setting _start directly instead of going through an ActionHandler.
    /// </summary>
    static Scale Scaled(System.Action<Scale> start)
    {
        Scale scale = new GameObject("scaled").AddComponent<Scale>();
        start(scale);
        scale._start = true;
        return scale;
    }

    /// <summary>
    /// Reads the Scale's target, which for byOther is other, not the Scale's own object. A distance
    /// under 0.05 counts as a match.
    /// </summary>
    static void AssertScale(Vector3 expected, Scale scale)
    {
        Assert.True(scale._isEnd);
        Vector3 s = scale._target.localScale;
        Assert.True(Vector3.Distance(expected, s) < 0.05f, s.ToString());
    }
}
