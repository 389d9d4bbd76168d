/*
 * Runs the fertilization scene on the ovary object. Playing fertiliationStep1v2 fades out the
 * startup labels. When complete receives that clip's name, it plays fertiliationStep2v2, starts a
 * timed coroutine that fades the sperm and zygote labels in and out, and advances the shared game
 * stage. Partway through that coroutine a flag is set, and Update then blends cell001's material
 * color toward a fixed green over two seconds. reset loads cell001's default material and clears
 * the blend state, so a replay starts from the original color. toFelizationStep2 hides this object
 * and hands over to the OvaryB object.
 */
using UnityEngine;
using System.Collections;

public class Ovary : BaseObject
{
    /// <summary>
    /// Set by toBeZygote; while true, Update runs the color blend each frame.
    /// </summary>
    bool isToBeZygote = false;
    /// <summary>
    /// Guards the one-time capture of the color difference on the first blend frame.
    /// </summary>
    bool isSetCellDiffColor = false;
    /// <summary>
    /// Per-channel difference between destinatedColor and cell001's color at the start of the
    /// blend; each holds -1 until that difference is captured.
    /// </summary>
    float diffR = -1.0f;
    float diffG = -1.0f;
    float diffB = -1.0f;
    Color destinatedColor = new Color(0, 0.5647059f, 0, 1);
    /// <summary>
    /// Remaining blend time in seconds, counted down by Update; reset puts it back to 2.
    /// </summary>
    float totalChangeTime = 2.0f;
    void Start()
    {
        init();
        reset();

        Tools.getGameObject("Text-ovary").AddComponent<Fade>();
        Tools.getGameObject("Text-oviduct").AddComponent<Fade>();
        Tools.getGameObject("Text-ovum").AddComponent<Fade>();
        Tools.getGameObject("ovum_line").AddComponent<Fade>();

        Tools.getGameObject("Text-spermv2").AddComponent<Fade>();
        Tools.getGameObject("Rectangle001v2").AddComponent<Fade>();
        Tools.getGameObject("Text-zygotev2").AddComponent<Fade>();
        Tools.getGameObject("Rectangle002v2").AddComponent<Fade>();
    }

    // Update is called once per frame
    void Update()
    {
        updateLabelOrientation();

        if (isToBeZygote)
        {
            // t is the blend length, so adding diff * deltaTime / t each frame sums to roughly the
            // full difference over 2 seconds. Example: red starting at 1 with a target of 0 gives
            // diffR = -1, and at 60 fps each frame subtracts about 0.0083.
            float t = 2.0f;
            float deltaTime = Time.deltaTime;
            totalChangeTime -= deltaTime;

            // The frame that takes totalChangeTime below zero applies no step, so the color ends
            // close to the target rather than exactly on it; later frames leave it unchanged.
            if (totalChangeTime >= 0)
            {
                Transform c = Tools.getGameObject("cell001").transform;
                if (!isSetCellDiffColor)
                {
                    // The difference is taken from cell001's color on the first blend frame, not
                    // at reset, so whatever color the material has at that moment is the starting
                    // point.
                    diffR = destinatedColor.r - c.renderer.material.color.r;
                    diffG = destinatedColor.g - c.renderer.material.color.g;
                    diffB = destinatedColor.b - c.renderer.material.color.b;
                    isSetCellDiffColor = true;
                }

                Color c1 = c.renderer.material.color;
                c1.r += diffR * deltaTime / t;
                c1.g += diffG * deltaTime / t;
                c1.b += diffB * deltaTime / t;
                c.renderer.material.color = c1;
            }

        }

    }

    void Awake()
    {
        reset();
    }

    public override void reset()
    {
        base.reset();

        destinatedColor = new Color(0, 0.5647059f, 0, 1);
        totalChangeTime = 2.0f;
        isSetCellDiffColor = false;
        isToBeZygote = false;

        Transform c = Tools.getGameObject("cell001").transform;
        // Loading the default material again undoes both the green blend and any material swapped
        // onto cell001, so the next zygote step starts from the original look.
        c.renderer.material = Resources.Load("Model/Materials/13 - Default") as Material;

        transform.localPosition = new Vector3(0.0f, transform.localPosition.y, transform.localPosition.z);

        // After these toggles, the ovary, oviduct and ovum labels and the ovum line are shown at
        // full opacity. The sperm and zygote labels and both rectangles end hidden; Text-zygotev2
        // is shown below but hidden again further down.
        Tools.setVisibleAll(Tools.getGameObject("Text-ovary").transform, false);
        Tools.setVisibleAll(Tools.getGameObject("Text-oviduct").transform, false);

        Transform ovum = Tools.getGameObject("Text-ovum").transform;
        Tools.setVisibleAll(ovum, false);
        Tools.setVisibleAll(Tools.getGameObject("ovum_line").transform, true);
        Tools.setVisibleAll(Tools.getGameObject("Text-oviduct").transform, true);
        Tools.setVisibleAll(Tools.getGameObject("Text-zygotev2").transform, true);
        Tools.setVisibleAll(Tools.getGameObject("Text-ovary").transform, true);
        Tools.setVisibleAll(ovum, true);

        Tools.setOpacity(Tools.getGameObject("ovum_line").transform.renderer, 1);
        Tools.setOpacity(Tools.getGameObject("Text-oviduct").transform.renderer, 1);
        Tools.setOpacity(Tools.getGameObject("Text-ovary").transform.renderer, 1);
        Tools.setOpacity(ovum.renderer, 1);

        Tools.setVisibleAll(Tools.getGameObject("Text-spermv2").transform, false);
        Tools.setVisibleAll(Tools.getGameObject("Text-zygotev2").transform, false);
        Tools.setVisibleAll(Tools.getGameObject("Rectangle001v2").transform, false);
        Tools.setVisibleAll(Tools.getGameObject("Rectangle002v2").transform, false);
    }

    void updateLabelOrientation()
    {
        float dis = Vector3.Distance(Tools.getGameObject("fertilizationS13-a").transform.position, Tools.getGameObject("ARCamera").transform.position);
        // Labels face the camera only when it is more than 25 units from the fertilization object.
        if (dis > 25)
        {
            Tools.getGameObject("Text-ovary").transform.LookAt(Tools.getGameObject("ARCamera").transform);
            Tools.getGameObject("Text-oviduct").transform.LookAt(Tools.getGameObject("ARCamera").transform);
            Tools.getGameObject("Text-ovum").transform.LookAt(Tools.getGameObject("ARCamera").transform);
        }
    }

    public void playStartUp()
    {
        // These four fade out over 2 seconds; reset left each of them at opacity 1.
        playFadeAnimation("Text-oviduct");
        playFadeAnimation("Text-ovary");
        playFadeAnimation("Text-ovum");
        playFadeAnimation("ovum_line");
    }

    public void playFadeAnimation(string tab)
    {

        GameObject lable = Tools.getGameObject(tab);

        // The object was given a Fade in Start; it is looked up by name twice, once for its
        // transform and once for that Fade.
        Fade fadeAni = Tools.getGameObject(tab).GetComponent<Fade>();
        fadeAni.fade(lable.transform, 2.0f, KFadeType.kfadeOut);
        getHandeler().runAction(fadeAni);
    }

    public override void playAni(string clip)
    {
        // The base clip starts first; only the step 1 clip also triggers the startup label
        // fade-out.
        base.playAni(clip);
        if (clip == "fertiliationStep1v2")
        {
            playStartUp();
        }
    }

    public override void complete(string ani)
    {
        if (ani == "fertiliationStep1v2")
        {
            // Step 2 follows step 1 at once: its clip plays now and the first label step runs 3
            // seconds later.
            playAni("fertiliationStep2v2");
            startUpdateLabelStep2(0, 3.0f);

            StageMgr.sharedMgr().gameStage = KGameStage.stage_felizationStep2;
        }
        if (ani == "fertiliationStep2v2")
        {
             StageMgr.sharedMgr().gameStage = KGameStage.stage_felization_end;
        }
    }

    public void toFelizationStep2()
    {
        
        // Hides this object's whole hierarchy before OvaryB shows its own and plays its clip.
        Tools.setVisibleAll(transform, false);
        OvaryB ovaryb = Tools.getGameObject("fertilizationS13-b").GetComponent<OvaryB>();
        ovaryb.infelizationStep2();
    }

    public void startUpdateLabel(int count, float delay)
    {
        Vector2 data = new Vector2(count, delay);
        StartCoroutine("updateOvaryLabel", data);
    }

    /// <summary>
    /// Steps come in pairs, fade in then fade out, 3 s apart: ovary (0, 1), ovum (2, 3), oviduct
    /// (4, 5). Step 6 matches no case, so no label is picked and the chain stops.
    /// </summary>
    public IEnumerator updateOvaryLabel(Vector2 data)
    {
        yield return new WaitForSeconds(data.y);

        Transform fadeObject = null;
        KFadeType f = KFadeType.kfadeIn;
        float delT = 3.0f;
        int count = (int)data.x;
        switch (count)
        {
            case 0:
                fadeObject = Tools.FindChild(transform, "Text-ovary");
                Tools.setOpacity(fadeObject.renderer, 0);
                Tools.setVisibleAll(fadeObject, true);
                f = KFadeType.kfadeIn;
                delT = 3.0f;
                break;
            case 1:
                fadeObject = Tools.FindChild(transform, "Text-ovary");
                f = KFadeType.kfadeOut;
                delT = 3.0f;
                break;

            case 2:
                fadeObject = Tools.FindChild(transform, "Text-ovum");
                Tools.setOpacity(fadeObject.renderer, 0);
                Tools.setVisibleAll(fadeObject, true);
                f = KFadeType.kfadeIn;
                delT = 3.0f;
                break;
            case 3:
                fadeObject = Tools.FindChild(transform, "Text-ovum");
                f = KFadeType.kfadeOut;
                delT = 3.0f;
                break;

            case 4:
                fadeObject = Tools.FindChild(transform, "Text-oviduct");
                Tools.setOpacity(fadeObject.renderer, 0);
                Tools.setVisibleAll(fadeObject, true);
                f = KFadeType.kfadeIn;
                delT = 3.0f;
                break;
            case 5:
                fadeObject = Tools.FindChild(transform, "Text-oviduct");
                f = KFadeType.kfadeOut;
                break;



        }

        if (fadeObject)
        {
            Fade fadeAni = Tools.getGameObject(fadeObject.name).GetComponent<Fade>();
            fadeAni.fade(fadeObject, 2.0f, f);
            getHandeler().runAction(fadeAni);

            startUpdateLabel(++count, delT);
        }

    }


    public void startUpdateLabelStep2(int count, float delay)
    {
        Vector2 data = new Vector2(count, delay);
        StartCoroutine("updateOvaryBLabelStep2", data);
    }

    /// <summary>
    /// Timeline from the end of step 1: after 3 s, step 0 fades in the sperm label and its
    /// rectangle; 3 s later, step 1 fades both out. 5.5 s after that, step 2 starts the color
    /// blend. 1 s later, step 3 fades in the zygote label and rectangle, and 3 s after that step 4
    /// fades them out. Step 5 matches no case, which ends the chain.
    /// </summary>
    public IEnumerator updateOvaryBLabelStep2(Vector2 data)
    {
        yield return new WaitForSeconds(data.y);

        Transform fadeObject = null;
        Transform fadeObject2 = null;

        KFadeType f = KFadeType.kfadeIn;
        float delT = 3.0f;
        int count = (int)data.x;
        switch (count)
        {
            case 0:
                fadeObject = Tools.FindChild(transform, "Text-spermv2");
                Tools.setVisibleAll(fadeObject, true);
                Tools.setOpacity(fadeObject.renderer, 0);
                f = KFadeType.kfadeIn;
                delT = 3.0f;

                fadeObject2 = Tools.FindChild(transform, "Rectangle001v2");
                Tools.setVisibleAll(fadeObject2, true);
                Tools.setOpacity(fadeObject2.renderer, 0);
                break;
            case 1:
                fadeObject = Tools.FindChild(transform, "Text-spermv2");
                f = KFadeType.kfadeOut;
                delT = 5.5f;
                fadeObject2 = Tools.FindChild(transform, "Rectangle001v2");
                break;
            case 2:
                toBeZygote();
                // Step 2 picks no label, so the scheduling at the end is skipped and this call
                // alone moves the chain on to step 3.
                startUpdateLabelStep2(3, 1.0f);
                break;
            case 3:
                fadeObject = Tools.FindChild(transform, "Text-zygotev2");
                Tools.setVisibleAll(fadeObject, true);
                Tools.setOpacity(fadeObject.renderer, 0);
                f = KFadeType.kfadeIn;
                delT = 3.0f;

                fadeObject2 = Tools.FindChild(transform, "Rectangle002v2");
                Tools.setVisibleAll(fadeObject2, true);
                Tools.setOpacity(fadeObject2.renderer, 0);
                break;
            case 4:
                fadeObject = Tools.FindChild(transform, "Text-zygotev2");
                f = KFadeType.kfadeOut;
                fadeObject2 = Tools.FindChild(transform, "Rectangle002v2");
                break;



        }

        // The rectangle fades before the label, both in the same direction f.
        if (fadeObject2)
        {
            Fade fadeAni = Tools.getGameObject(fadeObject2.name).GetComponent<Fade>();
            fadeAni.fade(fadeObject2, 2.0f, f);
            getHandeler().runAction(fadeAni);
        }

        if (fadeObject)
        {
            Fade fadeAni = Tools.getGameObject(fadeObject.name).GetComponent<Fade>();
            fadeAni.fade(fadeObject, 2.0f, f);
            getHandeler().runAction(fadeAni);

            startUpdateLabelStep2(++count, delT);
        }
    }

    private void toBeZygote()
    {
        // The color blend starts on the next Update.
        isToBeZygote = true;
    }
}
