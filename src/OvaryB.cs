/*
 * Plays the second fertilization clip on its own object. Alongside it, a timed coroutine fades the
 * sperm label and rectangle in and out, swaps cell001 to a zygote material, and then fades the
 * zygote label and rectangle in and out. Ovary.toFelizationStep2 hides the ovary and calls
 * infelizationStep2, which shows this object, resets it and plays the clip. Every playAni call
 * here starts the label chain again, whatever the clip.
 */
using UnityEngine;
using System.Collections;

public class OvaryB : BaseObject
{


    // Use this for initialization
    void Start()
    {
        init();
        reset();

        Tools.getGameObject("Rectangle001").AddComponent<Fade>();
        Tools.getGameObject("Rectangle002").AddComponent<Fade>();
        Tools.getGameObject("Text-zygote").AddComponent<Fade>();
        Tools.getGameObject("Text-sperm").AddComponent<Fade>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void Awake()
    {
        reset();
    }

    public override void reset()
    {
        base.reset();
        print("ovaryb reset");
        // Both labels are looked up under this object's own hierarchy with FindChild.
        Tools.setVisibleAll(Tools.FindChild(transform, "Text-sperm"), false);
        Tools.setVisibleAll(Tools.FindChild(transform, "Text-zygote"), false);
        print("ovaryb reseted");
    }

    public override void complete(string ani)
    {
        if (ani == "fertilizationStep2")
        {

        }
    }


    public void infelizationStep2()
    {
        Tools.setVisibleAll(transform, true);
        reset();
        // playAni below also schedules label step 0 nine seconds later.
        playAni("fertilizationStep2");
    }

    public override void playAni(string clip)
    {
        base.playAni(clip);
        // Any clip played through here starts the label chain at step 0 after 9 seconds.
        startUpdateLabel(0, 9.0f);
    }

    public void startUpdateLabel(int count, float delay)
    {
        Vector2 data = new Vector2(count, delay);
        StartCoroutine("updateOvaryBLabel", data);
    }

    /// <summary>
    /// Timeline after the clip starts: at 9 s, step 0 fades in the sperm label and rectangle, and 3
    /// s later step 1 fades them out. 8 s after that, step 2 swaps cell001's material and fades in
    /// the zygote label and rectangle. 3 s later, step 3 fades them out. Step 4 matches no case, so
    /// the chain ends.
    /// </summary>
    public IEnumerator updateOvaryBLabel(Vector2 data)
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
                fadeObject = Tools.FindChild(transform, "Text-sperm");
                Tools.setVisibleAll(fadeObject, true);
                Tools.setOpacity(fadeObject.renderer, 0);
                f = KFadeType.kfadeIn;
                delT = 3.0f;

                fadeObject2 = Tools.FindChild(transform, "Rectangle001");
                Tools.setVisibleAll(fadeObject2, true);
                Tools.setOpacity(fadeObject2.renderer, 0);
                break;
            case 1:
                fadeObject = Tools.FindChild(transform, "Text-sperm");
                f = KFadeType.kfadeOut;
                delT = 8.0f;
                fadeObject2 = Tools.FindChild(transform, "Rectangle001");

                break;
            case 2:
                toBeZygote();
                fadeObject = Tools.FindChild(transform, "Text-zygote");
                Tools.setVisibleAll(fadeObject, true);
                Tools.setOpacity(fadeObject.renderer, 0);
                f = KFadeType.kfadeIn;
                delT = 3.0f;

                fadeObject2 = Tools.FindChild(transform, "Rectangle002");
                Tools.setVisibleAll(fadeObject2, true);
                Tools.setOpacity(fadeObject2.renderer, 0);
                break;
            case 3:
                fadeObject = Tools.FindChild(transform, "Text-zygote");
                f = KFadeType.kfadeOut;
                fadeObject2 = Tools.FindChild(transform, "Rectangle002");

                break;


        }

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

            startUpdateLabel(++count, delT);
        }
    }

    /// <summary>
    /// cell001 is shared with Ovary, whose reset loads its default material back.
    /// </summary>
    private void toBeZygote()
    {
        Transform c = Tools.getGameObject("cell001").transform;
        // The material is loaded from a Resources path and cast with as, so an asset at that path
        // that is not a Material yields null.
        c.renderer.material = Resources.Load("Model/zygote") as Material;
    }
}
