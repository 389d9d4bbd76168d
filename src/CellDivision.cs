/*
 * Drives the cell-division stage. playAni starts the base clip plus three self-rescheduling
 * coroutines: a texture flipbook for the cell, a looping oviduct background, and a label sequence
 * that fades three text objects in and out. When the "cell_division" clip completes, the object
 * fades out, the stage manager is moved to the implementation stages and the Implementation
 * component is shown. reset hides the labels, restores the oviduct shader and opacity, shows the
 * first cell frame and rewinds the animations.
 */
using UnityEngine;
using System.Collections;

public class CellDivision : BaseObject {
	
		public CellDivision ()
		{
				
		}

		void Start ()
		{
				init ();
				// Each label gets its own Fade so updateLabel can fetch it by the label's name.
				Tools.getGameObject ("Text-cell division").AddComponent<Fade> ();
				Tools.getGameObject ("Text-embryo").AddComponent<Fade> ();
				Tools.getGameObject ("Text-zygote-imp").AddComponent<Fade> ();
				reset ();
		}

		void Update ()
		{       
				updateLabelOrientation ();
		}

		void Awake ()
		{
				// reset runs here before init has added components, and again in Start after init.
				reset ();
		}
	
		void updateLabelOrientation ()
		{
				float dis0 = Vector3.Distance (Tools.getGameObject ("Text-cell division").transform.position, Tools.getGameObject ("ARCamera").transform.position);
				// Distance is measured for the first label only; when it exceeds 25 units, all
				// three labels turn toward the camera.
				if (dis0 > 25) {
						Tools.getGameObject ("Text-cell division").transform.LookAt (Tools.getGameObject ("ARCamera").transform);
						Tools.getGameObject ("Text-embryo").transform.LookAt (Tools.getGameObject ("ARCamera").transform);
						Tools.getGameObject ("Text-zygote-imp").transform.LookAt (Tools.getGameObject ("ARCamera").transform);
				}
		}

		//============ VIEW =====================
		public override void reset ()
		{
				transform.localPosition = new Vector3 (0, transform.localPosition.y, transform.localPosition.z);				
				Tools.setVisibleAll (Tools.getGameObject ("Text-cell division").transform, false);
				Tools.setVisibleAll (Tools.getGameObject ("Text-embryo").transform, false);
				Tools.setVisibleAll (Tools.getGameObject ("Text-zygote-imp").transform, false);
			
				GameObject imp_oviduct = Tools.getGameObject ("oviductTurn-im");
				Tools.changeShader (imp_oviduct.transform.renderer, "Diffuse");
				Tools.setOpacityAll (imp_oviduct.transform, 1f);
		
				GameObject cell_shell = Tools.getGameObject ("cell-shell-implement");
				Tools.setOpacity (cell_shell.transform.renderer, 0.5f);
				// The {0:00000} format pads to five digits, so 0 gives "Texture/cellsplit_00000",
				// the flipbook's first frame.
				string str = string.Format ("Texture/cellsplit_{0:00000}", 0);
				Tools.changeTexture (Tools.FindChild (transform, "cell").renderer, str);

				base.reset ();
				
			
				print ("reset Done");
	
		}
	
		public override void complete (string ani)
		{
				if (ani == "cell_division") {
						animationFadeOut (0.5f);
						
						// toImplementation sets stage_implementation2 later in this same call, so
						// that value is the one left afterwards.
						StageMgr.sharedMgr ().gameStage = KGameStage.stage_implementation1;
						
						
						oviductFadeout ();
						toImplementation ();
				}
		}

		public void oviductFadeout ()
		{
				GameObject imp_oviduct = Tools.getGameObject ("oviductTurn-im");
				animationFadeOut (imp_oviduct.transform, 1);
		}

		public void toImplementation ()
		{
				// The point light is dimmed and this object hidden before the Implementation
				// object is shown.
				Tools.getGameObject ("Point light").light.intensity = 0.2f;
				Tools.setVisibleAll (transform, false);
				
				Implementation imp = Tools.getGameObject ("Implantation_v3-b").GetComponent<Implementation> ();
				imp.showImplementation ();
				StageMgr.sharedMgr ().gameStage = KGameStage.stage_implementation2;
		}

		//========ANI ==============
		public	IEnumerator updateLabel (Vector2 data)
		{
				Transform fadeObject = null;
				KFadeType f = KFadeType.kfadeIn;
				float delT = 3f;
				// data.x carries the step index and data.y the wait, packed into one Vector2
				// because StartCoroutine by name passes a single argument.
				int count = (int)(data.x);
				// Steps 0 and 1 start at once; later steps first wait data.y seconds.
				if (count > 1) {
						yield return new WaitForSeconds (data.y);
				}
				// Even steps make a label visible at opacity 0 and fade it in; odd steps fade the
				// same label out. delT becomes the wait for the next step, and step 5 keeps the
				// default of 3. At a count of 6 no case matches, fadeObject stays null and the
				// chain stops. Trace: startUpdateLabel(0, 1) fades the zygote label in over 1 s,
				// waits 1 s, then schedules step 1 with a delay of 0.5.
				switch (count) {
				case 0:
						fadeObject = Tools.FindChild (transform, "Text-zygote-imp");
						Tools.setVisibleAll (fadeObject, true);
						Tools.setOpacity (fadeObject.renderer, 0f);
						f = KFadeType.kfadeIn;
						delT = 0.5f;
						break;
				case 1:
						fadeObject = Tools.FindChild (transform, "Text-zygote-imp");
						f = KFadeType.kfadeOut;
						delT = 5f;
						break;		
				case 2:
						fadeObject = Tools.FindChild (transform, "Text-embryo");
						Tools.setVisibleAll (fadeObject, true);
						Tools.setOpacity (fadeObject.renderer, 0f);
						f = KFadeType.kfadeIn;
						delT = 3f;
						break;
				case 3:
						fadeObject = Tools.FindChild (transform, "Text-embryo");
						f = KFadeType.kfadeOut;
						delT = 5f;
						break;
				case 4:
						fadeObject = Tools.FindChild (transform, "Text-cell division");
						Tools.setVisibleAll (fadeObject, true);
						Tools.setOpacity (fadeObject.renderer, 0f);
						f = KFadeType.kfadeIn;
						delT = 3f;
						break;
				case 5:
						fadeObject = Tools.FindChild (transform, "Text-cell division");
						f = KFadeType.kfadeOut;
						
						break;
				}
				// Steps 0 and 1 fade over 1 s and then wait data.y; later steps fade over 2 s and
				// continue at once.
				if (fadeObject) {
						if (count == 0) {	
								Fade fadeAni = Tools.getGameObject (fadeObject.name).GetComponent<Fade> ();
								fadeAni.fade (fadeObject, 1.0f, f);
								getHandeler ().runAction (fadeAni);
								yield return new WaitForSeconds (data.y);
						} else if (count == 1) {
								Fade fadeAni = Tools.getGameObject (fadeObject.name).GetComponent<Fade> ();
								fadeAni.fade (fadeObject, 1.0f, f);
								getHandeler ().runAction (fadeAni);
								yield return new WaitForSeconds (data.y);
						} else {
								Fade fadeAni = Tools.getGameObject (fadeObject.name).GetComponent<Fade> ();
								fadeAni.fade (fadeObject, 2.0f, f);
								getHandeler ().runAction (fadeAni);
						}
						count ++;
						// The next step runs as a new coroutine, so each step is a separate
						// StartCoroutine call.
						startUpdateLabel (count, delT);
				}
		}

		public void startUpdateLabel (int count, float delay)
		{
				Vector2 data=new Vector2 (count, delay);
				StartCoroutine ("updateLabel", data);
		}
	
		public	IEnumerator	cellDivisionFrame (int frameIndex)
		{
				yield return new WaitForSeconds (0.25f);
				// A new frame appears every 0.25 s, from index 0 up to Max_frame_Cell_division
				// minus 1, and then the chain ends.
				if (frameIndex < GameConfig.Max_frame_Cell_division) {
						string str = string.Format ("Texture/cellsplit_{0:00000}", frameIndex);
						Tools.changeTexture (Tools.FindChild (transform, "cell").renderer, str);
						frameIndex++;
						StartCoroutine ("cellDivisionFrame", frameIndex);
				}
		}

		public	void	startCellDivision ()
		{
				StartCoroutine ("cellDivisionFrame", 0);
		}

		public void startOvidBgPattern ()
		{
				StartCoroutine ("OvidBgPattern", 10);
		}

		public	IEnumerator OvidBgPattern (int frameIndex)
		{
				yield return new WaitForSeconds (0.15f);
				// Indices cycle from 10 to 36; reaching 37 wraps back to 10, so the loop runs
				// until coroutines are stopped.
				if (frameIndex >= 37) {
						frameIndex = 10;
				}
				
				string s = string.Format ("Texture/oviduct-3_{0:00}", frameIndex);
				print (s);
				Tools.changeTexture (Tools.FindChild (transform, "oviductTurn-im").renderer, s);
				frameIndex++;
				StartCoroutine ("OvidBgPattern", frameIndex);
		}

		public override void playAni (string clip)
		{
				base.playAni (clip);
				startCellDivision ();
				startOvidBgPattern ();
				startUpdateLabel (0, 1f);
		}
}
