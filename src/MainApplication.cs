/*
 * Rebuilds the AR scene for the current game stage on resume, and pauses the scene's animated
 * objects on pause. resume reads StageMgr.sharedMgr().gameStage and shows the object that belongs
 * to that stage: uterus, ovary, cell division, implementation or development. It hides, and in
 * later stages pauses, the rest. It then resumes sound and sets the separate stage field to
 * stage_resume. pause calls OnPause on four of those objects, pauses sound and sets stage to
 * stage_pause. gameStage tracks progress through the sequence, while stage only records pause
 * versus resume.
 */
using UnityEngine;

public class MainApplication : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The sequence starts at stage_normal, which makes resume show and reset the uterus.
        StageMgr.sharedMgr().gameStage = KGameStage.stage_normal;
    }

    // Update is called once per frame
    void Update()
    {
    }

    void stopAllSound()
    {
    }

    public void resume()
    {
        // The light intensity and the image target are reset on every resume; only the
        // cell-division branch then raises the light to 0.8.
        Tools.getGameObject("Point light").light.intensity = 0.2f;
        Tools.setVisibleAll(Tools.getGameObject("ImageTarget").transform, true);
        
        // This check stands apart from the else-if chain that follows, which reads gameStage
        // again.
        if (StageMgr.sharedMgr().gameStage == KGameStage.stage_normal)
        {
            Uterus uterus = Tools.getGameObject("Uterus_02").GetComponent<Uterus>();
            Transform u = uterus.GetComponent<Transform>();
            Tools.setVisibleAll(u, true);
            uterus.reset();
            uterus.show();

            Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
            Transform o = ovary.GetComponent<Transform>();
            Tools.setVisibleAll(o, false);

            CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
            Transform cd = cellDivision.GetComponent<Transform>();
            Tools.setVisibleAll(cd,false);

            Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
            implementation.hide();
            Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
            develop.hide();

        }
        if (StageMgr.sharedMgr().gameStage == KGameStage.stage_felization ||
            StageMgr.sharedMgr().gameStage == KGameStage.stage_felizationStep2 ||
            StageMgr.sharedMgr().gameStage == KGameStage.stage_felization_end)
        {
            Uterus uterus = Tools.getGameObject("Uterus_02").GetComponent<Uterus>();
            Transform u = uterus.GetComponent<Transform>();
            Tools.setVisibleAll(u, false);
            // The ovary stays visible only in stage_felization; in step 2 and at the end of that
            // stage it is reset but left hidden.
            bool visiable = StageMgr.sharedMgr().gameStage == KGameStage.stage_felization ? true : false;

            Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
            Transform o = ovary.GetComponent<Transform>();
            ovary.reset();
            Tools.setVisibleAll(o, visiable);

            Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
            implementation.hide();

            CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
            Transform cd = cellDivision.GetComponent<Transform>();
            Tools.setVisibleAll(cd, false);

            Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
            develop.hide();

        }
        else if (StageMgr.sharedMgr().gameStage == KGameStage.stage_implementation1)
        {
            Uterus uterus = Tools.getGameObject("Uterus_02").GetComponent<Uterus>();
            uterus.hide();

            Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
            ovary.hide();

            Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
            implementation.hide();

            Tools.getGameObject("Point light").light.intensity = 0.8f;
            CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
            // Here show comes before reset, so the cell-division object is visible while its state
            // is restored.
            cellDivision.show();
            cellDivision.reset();

            Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
            develop.hide();
        }
            
            
        else if (StageMgr.sharedMgr().gameStage == KGameStage.stage_implementation2 ||
            StageMgr.sharedMgr().gameStage == KGameStage.stage_implementation_end)
        {
            Uterus uterus = Tools.getGameObject("Uterus_02").GetComponent<Uterus>();
            uterus.hide();

            Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
            ovary.hide();
            ovary.OnPause();

            CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
            cellDivision.hide();
            cellDivision.OnPause();


            Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
            implementation.show();
            implementation.reset();
            // Resuming in stage_implementation2 or at stage_implementation_end replays the
            // implementation clip and its label steps from step 0. When complete receives that
            // clip's name, gameStage becomes stage_implementation_end.
            implementation.showImplementation();
            Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
            develop.hide();
        }
        else if(StageMgr.sharedMgr().gameStage == KGameStage.stage_develop_week4 ||
            StageMgr.sharedMgr().gameStage == KGameStage.stage_develop_end)
        {
            Uterus uterus = Tools.getGameObject("Uterus_02").GetComponent<Uterus>();
            uterus.hide();

            Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
            ovary.hide();
            ovary.OnPause();

            CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
            cellDivision.hide();
            cellDivision.OnPause();

            Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
            implementation.hide();
            implementation.OnPause();

            Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
            // In the development stages only the development object is shown; the uterus, ovary,
            // cell division and implementation objects are hidden, and all but the uterus are
            // paused.
            develop.show();
            develop.reset();
           

        }
        // Sound resumes and stage changes only after the scene objects are rebuilt.
        SoundMgr.sharedSoundMgr().resume();
        StageMgr.sharedMgr().stage = KStage.stage_resume;
    }
    public void pause()
    {
        // The uterus gets no OnPause here; only these four objects are paused.
        Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
        ovary.OnPause();
        CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
        cellDivision.OnPause();
        Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
        implementation.OnPause();
        Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
        develop.OnPause();


        SoundMgr.sharedSoundMgr().pause();
        StageMgr.sharedMgr().stage = KStage.stage_pause;
    }
}
