// The two scenes of the app, built as the engine would load them: level 0, the splash, and
// level 1, the AR scene with the image target, its models and the button bar.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
        // Level numbers map to builders, and Program loads 0 first.
        Player.AddLevel(0, BuildSplash);
        Player.AddLevel(1, BuildAR);
    }

    static void BuildSplash()
    {
        GUITexture logo = new GameObject("logo").AddComponent<GUITexture>();
        GUITexture text = new GameObject("text").AddComponent<GUITexture>();
        GUITexture dorlezo = new GameObject("Dorlezo").AddComponent<GUITexture>();
        GUITexture bg = new GameObject("bg").AddComponent<GUITexture>();
        // The four textures are set after AddComponent, which sends Awake at once, so
        // DefaultLaunch's Awake sees them still unset.
        DefaultLaunch launch = new GameObject("DefaultLaunch").AddComponent<DefaultLaunch>();
        launch.logo = logo;
        launch.text = text;
        launch.Dorlezo = dorlezo;
        launch.bg = bg;
    }

    /// <summary>Objects and their renderers first, scripts after, so that each Awake finds what it looks up.</summary>
    static void BuildAR()
    {
        GameObject arCamera = new GameObject("ARCamera");
        // ImageTarget and its models stay at the origin, so by Transform.position the camera is
        // sqrt(10² + 40²), about 41.2 units, from them.
        arCamera.transform.localPosition = new Vector3(0f, 10f, -40f);
        GameObject imageTarget = new GameObject("ImageTarget");

        GameObject uterus = Model(imageTarget, "Uterus_02");
        Parts(uterus, "Uterus_whole");
        // Clips come as name and length pairs, here fertiliationStep1v2 of 4 s,
        // fertiliationStep2v2 of 20 s and fertiliationStep1 of 4 s. The lengths must be float
        // literals because Model unboxes them as float.
        GameObject ovary = Model(imageTarget, "fertilizationS13-a", "fertiliationStep1v2", 4f, "fertiliationStep2v2", 20f, "fertiliationStep1", 4f);
        Parts(ovary, "Text-ovary", "Text-oviduct", "Text-ovum", "ovum_line", "Text-spermv2", "Rectangle001v2", "Text-zygotev2", "Rectangle002v2", "cell001");
        GameObject ovaryB = Model(imageTarget, "fertilizationS13-b", "fertilizationStep2", 26f);
        Parts(ovaryB, "Text-sperm", "Rectangle001", "Text-zygote", "Rectangle002");
        GameObject cellDivision = Model(imageTarget, "Implantation_v3-a", "cell_division", 20f);
        Parts(cellDivision, "cell", "oviductTurn-im", "cell-shell-implement", "Text-zygote-imp", "Text-embryo", "Text-cell division");
        GameObject implementation = Model(imageTarget, "Implantation_v3-b", "Implementationv2", 20f);
        Parts(implementation, "Uterus_SectionBack", "cell-shell", "Text-uterineliningv2", "Rectangle-uterinev2", "Text-implantationv2");
        GameObject develop = Model(imageTarget, "develop22");
        Parts(develop, "develop-cell", "cell-shell-develop", "4week", "week8", "week013", "week39", "Text-4", "Text-8", "Text-20", "Text-39",
              "4-weeks-cn", "8-weeks-cn", "20-weeks-cn", "39-weeks-cn");
        GameObject screenUI = new GameObject("ScreenUI");
        // Named so that Program.Show can find it with GameObject.Find.
        new GameObject("Point light").AddComponent<Light>();

        arCamera.AddComponent<QCARBehaviour>();
        arCamera.AddComponent<ComponentFactoryStarterBehaviour>();
        arCamera.AddComponent<DataSetLoadBehaviour>();
        arCamera.AddComponent<CameraCustom>();

        // BehaviourComponentFactory.Instance must be set by this point, since this call goes
        // through it; the target's TrackableName is ImageTarget.
        BehaviourComponentFactory.Instance.AddImageTargetBehaviour(imageTarget).TrackableName = "ImageTarget";
        imageTarget.AddComponent<DefaultTrackableEventHandler>();
        imageTarget.AddComponent<ImageTargetTracker>();

        uterus.AddComponent<Uterus>();
        ovary.AddComponent<Ovary>();
        ovaryB.AddComponent<OvaryB>();
        cellDivision.AddComponent<CellDivision>();
        implementation.AddComponent<Implementation>();
        develop.AddComponent<Develop>();

        screenUI.AddComponent<MainApplication>();
        // The styles are filled after AddComponent, so ScreenGui's Awake has already run before
        // they are set.
        ScreenGui gui = screenUI.AddComponent<ScreenGui>();
        gui.btnReplayStale = Style("btnReplayStale", null);
        gui.btnImplementationState = Style("btnImplementationState", "Texture/ui/purple");
        gui.btnCellState = Style("btnCellState", "Texture/ui/orange");
        gui.bornState = Style("bornState", "Texture/ui/green");
        gui.logoStyle = Style("logoStyle", null);
    }

    /// <summary>A model root under the target, with an Animation holding the clips (name, length) given.</summary>
    static GameObject Model(GameObject target, string name, params object[] clips)
    {
        GameObject root = new GameObject(name);
        root.transform.parent = target.transform;
        // Each model root gets one Animation even with no clips, as Uterus_02 and develop22 do.
        Animation animation = root.AddComponent<Animation>();
        // Steps two entries at a time, so an odd count of entries leaves a name with no length,
        // and clips[i + 1] then throws.
        for (int i = 0; i < clips.Length; i += 2)
        {
            AnimationClip clip = new AnimationClip();
            clip.length = (float)clips[i + 1];
            animation.AddClip(clip, (string)clips[i]);
        }
        return root;
    }

    /// <summary>The named parts of a model, each with a MeshRenderer and a material of its own.</summary>
    static void Parts(GameObject model, params string[] names)
    {
        // One material is loaded per call. Each part gets a new Material made from it and named
        // after the part, so Show lists the parts by name.
        Material placeholder = Resources.Load("Model/Materials/13 - Default") as Material;
        foreach (string name in names)
        {
            GameObject part = new GameObject(name);
            // Parented under the model, so GetComponentsInChildren on the model finds the part's
            // renderer.
            part.transform.parent = model.transform;
            Material material = new Material(placeholder);
            material.name = name;
            part.AddComponent<MeshRenderer>().sharedMaterial = material;
        }
    }

    static GUIStyle Style(string name, string background)
    {
        GUIStyle style = new GUIStyle();
        style.name = name;
        // A null background leaves the style without one, which Program.Show prints as '-'.
        if (background != null)
            style.normal.background = Resources.Load(background) as Texture2D;
        return style;
    }
}
