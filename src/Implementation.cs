/*
 * Drives the implantation scene. showImplementation restores the object, fades in the rear uterus
 * section, sets the cell shell to half opacity and plays the Implementationv2 clip. At the same
 * time, a coroutine that schedules itself again fades the uterine-lining and implantation labels
 * in and out, one step at a time. reset stops that step chain with StopAllCoroutines and hides the
 * labels again. When complete receives the clip's name, the shared stage manager moves to
 * stage_implementation_end. Every frame, the labels turn toward the AR camera once it is far
 * enough away.
 */
using UnityEngine;
using System.Collections;

public class Implementation : BaseObject
{
    private void Start()
    {
        init();
        reset();

        // Each label that updateLabel fades needs its own Fade component, because the coroutine
        // fetches it with GetComponent<Fade> on the object of that name.
        Tools.getGameObject("Text-implantationv2").AddComponent<Fade>();
        Tools.getGameObject("Text-uterineliningv2").AddComponent<Fade>();
        Tools.getGameObject("Rectangle-uterinev2").AddComponent<Fade>();

        gameObject.AddComponent<Fade>();
    }

    // Update is called once per frame
    void Update()
    {
        updateLabelOrientation();
    }

    /// <summary>
    /// Awake runs before Start, so the position and the hidden labels are in place before the first
    /// frame; Start calls reset again after init.
    /// </summary>
    void Awake()
    {
        reset();
    }

    void updateLabelOrientation()
    {
        // Distance is measured from the implantation label to the camera. Only beyond 25 units do
        // the two labels and the cell shell rotate to face the camera; otherwise they keep their
        // last orientation.
        float dis = Vector3.Distance(Tools.getGameObject("Text-implantationv2").transform.position, Tools.getGameObject("ARCamera").transform.position);
        if (dis > 25)
        {
            Tools.getGameObject("Text-implantationv2").transform.LookAt(Tools.getGameObject("ARCamera").transform);
            Tools.getGameObject("Text-uterineliningv2").transform.LookAt(Tools.getGameObject("ARCamera").transform);
            Tools.getGameObject("cell-shell").transform.LookAt(Tools.getGameObject("ARCamera").transform);
        }
    }

    public void reset()
    {
        // Only x is forced to -0.12; y and z keep their current local values.
        transform.localPosition = new Vector3(-0.12f, transform.localPosition.y, transform.localPosition.z);

        Tools.setVisibleAll(Tools.getGameObject("Text-implantationv2").transform, false);
        Tools.setVisibleAll(Tools.getGameObject("Text-uterineliningv2").transform, false);
        Tools.setVisibleAll(Tools.getGameObject("Rectangle-uterinev2").transform, false);

        // Stopping coroutines cancels any pending updateLabel step, so a reset in the middle of
        // the sequence keeps later steps from showing labels again.
        StopAllCoroutines();
        animationResetAll();
    }

    public void impFadeIn()
    {
        GameObject uteraBack = Tools.getGameObject("Uterus_SectionBack");
        animationFadeIn(uteraBack.transform, 1.0f);
    }
    public void showImplementation()
    {
        // Making the whole hierarchy visible first and then calling reset leaves the object shown
        // but its three labels hidden, ready for the step chain.
        Tools.setVisibleAll(transform, true);
        reset();
        impFadeIn();
        GameObject zygotes = Tools.getGameObject("cell-shell");
        Tools.setOpacity(zygotes.transform.renderer, 0.5f);
        playAni("Implementationv2");
        startImplementationLabel(0,3.0f);
    }
    public override void complete(string ani)
    {
        if (ani == "Implementationv2")
        {
            StageMgr.sharedMgr().gameStage = KGameStage.stage_implementation_end;
        }
    }
    /// <summary>
    /// data.x is the step and data.y is the wait before it runs. Step 0 fades in the uterine-lining
    /// label and its rectangle. 3 s later, step 1 fades both out. 7 s after that, step 2 fades in
    /// the implantation label, and 3 s later step 3 fades it out. Step 4 matches no case, so
    /// fadeObject stays null and the chain ends.
    /// </summary>
    public IEnumerator updateLabel(Vector2 data)
    {
        yield return new WaitForSeconds(data.y);

        Transform fadeObject = null;
        Transform fadeObject2 = null;
        KFadeType f = KFadeType.kfadeIn;
        float delT = 3.0f;
        int count = (int)data.x;
        switch (count)
        {
            case 2:
                fadeObject = Tools.FindChild(transform, "Text-implantationv2");
                // Setting opacity to 0 before showing the label makes the fade-in start from
                // invisible rather than flashing at full opacity.
                Tools.setOpacity(fadeObject.renderer, 0);
                Tools.setVisibleAll(fadeObject, true);
                f = KFadeType.kfadeIn;
                delT = 3.0f;
                break;
            case 3:
                fadeObject = Tools.FindChild(transform, "Text-implantationv2");
                f = KFadeType.kfadeOut;
                delT = 3.0f;
                break;
            case 0:
                fadeObject = Tools.FindChild(transform, "Text-uterineliningv2");
                Tools.setOpacity(fadeObject.renderer, 0);
                Tools.setVisibleAll(fadeObject, true);
                f = KFadeType.kfadeIn;
                delT = 3.0f;
                
                fadeObject2 = Tools.FindChild(transform,"Rectangle-uterinev2");
                Tools.setOpacity(fadeObject2.renderer,0);
                Tools.setVisibleAll(fadeObject2, true);
                break;
            case 1:
                fadeObject = Tools.FindChild(transform, "Text-uterineliningv2");
                f = KFadeType.kfadeOut;
                fadeObject2 = Tools.FindChild(transform,"Rectangle-uterinev2");
                f = KFadeType.kfadeOut;
                delT = 7.0f;

                break;



        }

        // The next step is scheduled only when a label was picked, which is what stops the chain
        // after step 3.
        if (fadeObject)
        {
            print("fade" +fadeObject);
            Fade fadeAni = Tools.getGameObject(fadeObject.name).GetComponent<Fade>();
            fadeAni.fade(fadeObject, 2.0f, f);
            getHandeler().runAction(fadeAni);

            startImplementationLabel(++count, delT);


        }
        // The rectangle fades in the same direction f as the label.
        if(fadeObject2)
        {
            Fade fadeAni2 = Tools.getGameObject(fadeObject2.name).GetComponent<Fade>();
            fadeAni2.fade(fadeObject2, 2.0f, f);
            getHandeler().runAction(fadeAni2);
        }
    }

    public void startImplementationLabel(int count, float delay)
    {
        // StartCoroutine by name passes a single argument, so the step and the delay travel packed
        // into one Vector2.
        Vector2 data = new Vector2(count, delay);
        StartCoroutine("updateLabel", data);
    }

    
}
