/*
 * Scene object whose fadeOut fades its "Uterus_whole" child over two seconds with the Fade added
 * by init.
 */
using UnityEngine;

public class Uterus : BaseObject {
	
		public Uterus ()
		{
				
    
		}

		void Start ()
		{
				init ();
		}

		void Update ()
		{
				if (StageMgr.sharedMgr ().stage == KStage.stage_pause) {
				}
				if (StageMgr.sharedMgr ().stage == KStage.stage_resume) {
				}
		}
		
		//=============== ANI ===============
		
		public void reset ()
		{
		}

		public void fadeOut ()
		{
				Fade f = gameObject.GetComponent<Fade> ();
				f.fade (transform.FindChild ("Uterus_whole"), 2f, KFadeType.kfadeOut);
				getHandeler().runAction (f);
		}
}
