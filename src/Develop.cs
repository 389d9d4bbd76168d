/*
 * Plays a timed sequence in which a cell model and then four week models, each with two text
 * labels, fade in and out in turn. playAni calls updateChangeStage, which packs the stage number
 * and timings into a Hashtable and starts the updateDevelopStage coroutine by name. Each run
 * splits nextStage into curStage = nextStage/2 and level = nextStage%2, where even fades in and
 * odd fades out. It picks the objects for that curStage and starts their Fade actions through the
 * handler, then waits and chains to nextStage+1 until nextStage reaches 9. Meanwhile FixedUpdate
 * spins the week models once stage 1 sets isStartRotate, and Update keeps the labels turned toward
 * the camera.
 */
using UnityEngine;
using System.Collections;

public class Develop : BaseObject
{
	/// <summary>
	/// Local positions of the four English week labels, recorded in Start; only
	/// updateDevelopStage_bak reads them, keeping each label's y and z while replacing x.
	/// </summary>
	Vector3 orgWeek_4_Pos ;
	Vector3 orgWeek_8_Pos ;
	Vector3 orgWeek_20_Pos ;
	Vector3 orgWeek_39_Pos ;
	
	
	/// <summary>
	/// Local positions of the four cn week labels, recorded in Start and used the same way as the
	/// English ones.
	/// </summary>
	Vector3 orgWeek_4_Pos_cn ;
	Vector3 orgWeek_8_Pos_cn ;
	Vector3 orgWeek_20_Pos_cn ;
	Vector3 orgWeek_39_Pos_cn ;
	/// <summary>
	/// Seconds of spinning left after isStartRotate is set; FixedUpdate counts it down, and once it
	/// is no longer positive the global stage becomes stage_develop_end.
	/// </summary>
	float rotateMaxTime = 38.5f;
	bool isStartRotate = false;
    void Start () {
		init();
		rotateMaxTime = 38.5f;
		// The stage coroutines fetch Fade with GetComponent and use it without a null check, so
		// every object they fade needs its component added here.
		Tools.getGameObject("develop-cell").AddComponent<Fade>();
		Tools.getGameObject("cell-shell-develop").AddComponent<Fade>();
		Tools.getGameObject("4week").AddComponent<Fade>();
		Tools.getGameObject("week8").AddComponent<Fade>();
		Tools.getGameObject("week013").AddComponent<Fade>();
		Tools.getGameObject("week39").AddComponent<Fade>();
		
		Tools.getGameObject("4-weeks-cn").AddComponent<Fade>();
		Tools.getGameObject("8-weeks-cn").AddComponent<Fade>();
		Tools.getGameObject("20-weeks-cn").AddComponent<Fade>();
		Tools.getGameObject("39-weeks-cn").AddComponent<Fade>();
		
		Tools.getGameObject("Text-4").AddComponent<Fade>();
		Tools.getGameObject("Text-8").AddComponent<Fade>();
		Tools.getGameObject("Text-20").AddComponent<Fade>();
		Tools.getGameObject("Text-39").AddComponent<Fade>();
		
		// Recorded after Awake has run reset, so these are the scene positions of the labels,
		// which the stage coroutines later overwrite.
		orgWeek_4_Pos = Tools.getGameObject("Text-4").transform.localPosition;
		orgWeek_8_Pos = Tools.getGameObject("Text-8").transform.localPosition;
		orgWeek_20_Pos = Tools.getGameObject("Text-20").transform.localPosition;
		orgWeek_39_Pos = Tools.getGameObject("Text-39").transform.localPosition;
		
		orgWeek_4_Pos_cn = Tools.getGameObject("4-weeks-cn").transform.localPosition;
		orgWeek_8_Pos_cn = Tools.getGameObject("8-weeks-cn").transform.localPosition;
		orgWeek_20_Pos_cn = Tools.getGameObject("20-weeks-cn").transform.localPosition;
		orgWeek_39_Pos_cn = Tools.getGameObject("39-weeks-cn").transform.localPosition;
		
		isStartRotate = false;
    }

	/// <summary>
	/// Awake runs before Start, so the scene is already reset when Start adds the Fade components
	/// and records positions.
	/// </summary>
	void Awake(){
		reset();
	}
																																																																												
	/// <summary>
	/// Returns the scene to its starting state: x is centred, the cell shell is at half opacity and
	/// the cell fully opaque, and models and labels use Transparent/Diffuse so setOpacity alpha
	/// shows. The week models and labels are hidden, rotation is stopped and its timer refilled,
	/// and the global stage goes back to stage_develop_week4.
	/// </summary>
	public override void reset(){
		base.reset();
		isStartRotate = false;
		rotateMaxTime = 38.5f;
		// Only x is zeroed; y and z keep whatever values they had.
		transform.localPosition = new Vector3(0,transform.localPosition.y,transform.localPosition.z);
		GameObject cellObj = Tools.getGameObject("cell-shell-develop");
		Tools.setOpacity(cellObj.renderer, 0.5f);
		Tools.setOpacity(Tools.getGameObject("develop-cell").renderer, 1);
		Tools.changeShader(Tools.getGameObject("4week").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("week8").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("week013").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("week39").renderer, "Transparent/Diffuse");
		
		Tools.changeShader(Tools.getGameObject("Text-4").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("Text-8").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("Text-20").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("Text-39").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("4-weeks-cn").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("8-weeks-cn").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("20-weeks-cn").renderer, "Transparent/Diffuse");
		Tools.changeShader(Tools.getGameObject("39-weeks-cn").renderer, "Transparent/Diffuse");
		
		Tools.hide("4week");
		Tools.hide("week8");
		Tools.hide("week013");
		Tools.hide("week39");
		Tools.hide("cell-shell");
		Tools.hide("Text-4");
		Tools.hide("Text-8");
		Tools.hide("Text-20");
		Tools.hide("Text-39");

		Tools.hide("4-weeks-cn");
		Tools.hide("8-weeks-cn");
		Tools.hide("20-weeks-cn");
		Tools.hide("39-weeks-cn");
		StageMgr.sharedMgr().gameStage = KGameStage.stage_develop_week4;
	}

	/// <summary>
	/// The distance from Text-4 to ARCamera decides for all eight labels, so they all turn toward
	/// the camera together or not at all.
	/// </summary>
	void updateLabelOrientation(){
		float distance = Vector3.Distance(Tools.getGameObject("Text-4").transform.position,
		                                  Tools.getGameObject("ARCamera").transform.position);		
		if(distance >25){ 
			Tools.getGameObject("Text-4").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			Tools.getGameObject("Text-8").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			Tools.getGameObject("Text-20").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			Tools.getGameObject("Text-39").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			
			Tools.getGameObject("4-weeks-cn").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			Tools.getGameObject("8-weeks-cn").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			Tools.getGameObject("20-weeks-cn").transform.LookAt(Tools.getGameObject("ARCamera").transform);
			Tools.getGameObject("39-weeks-cn").transform.LookAt(Tools.getGameObject("ARCamera").transform);
		}

		// Scale is forced to 0.5 on every frame, whatever the distance test gave.
		Tools.getGameObject("Text-4").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Tools.getGameObject("Text-8").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Tools.getGameObject("Text-20").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Tools.getGameObject("Text-39").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		
		Tools.getGameObject("4-weeks-cn").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Tools.getGameObject("8-weeks-cn").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Tools.getGameObject("20-weeks-cn").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		Tools.getGameObject("39-weeks-cn").transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
	}

	/// <summary>
	/// Subtracts one degree about local y from each week model on every fixed step; with a 0.02 s
	/// step, 38.5 s gives about 1925 steps. isStartRotate is only cleared by reset, so after time
	/// runs out the stage is set to stage_develop_end on every step.
	/// </summary>
	void FixedUpdate()
	{
		if(isStartRotate){
			rotateMaxTime -= Time.deltaTime;	
			if(rotateMaxTime >0){
				Tools.getGameObject("4week").transform.localEulerAngles -= new Vector3(0,1,0);
				Tools.getGameObject("week8").transform.localEulerAngles -= new Vector3(0,1,0);
				Tools.getGameObject("week013").transform.localEulerAngles -= new Vector3(0,1,0);
				Tools.getGameObject("week39").transform.localEulerAngles -= new Vector3(0,1,0);
			}else{
				StageMgr.sharedMgr().gameStage = KGameStage.stage_develop_end;		
			}
		}
	}
																								
	// Update is called once per frame
	void Update () {
		updateLabelOrientation();
	}

	/// <summary>
	/// Runs one step of the sequence. The Hashtable must hold "nextStage" as a boxed int and
	/// "StageTime" and "waitTime" as boxed floats, or the casts throw; updateChangeStage builds it
	/// in that shape.
	/// </summary>
	public IEnumerator updateDevelopStage(Hashtable t)
	{
		int nextStage = (int)t["nextStage"];
		
		float nextTime = 0;
		float holdTime = (float)t["StageTime"];
		float waitTime = (float)t["waitTime"];
		
		float fadeTime = 3;
		KFadeType f = KFadeType.kfadeInOut;
		string tab1 = "";
		string tab2 = "";
		string tab3 = "";
		// The incoming waitTime is kept and passed on as StageTime; the local waitTime is replaced
		// from the timing table below.
		nextTime = waitTime;
		
		// Example: nextStage 5 gives curStage 2 and level 1, so the week8 set fades out.
		int curStage = nextStage/2;
		int level = nextStage%2;	
		f =  (level == 0? KFadeType.kfadeIn: KFadeType.kfadeOut);
		
		float fadeTime2 = 0;
		// Timing table. Stage 0 uses 2 s for the wait and both fades. Stage 4 waits 7.5 s after
		// fading in. Stages 1 to 3 wait 7 s after fading in. Stages 1 to 4 wait 0.5 s after fading
		// out, and their fades take 1 s.
		if(curStage == 0){
			waitTime =level == 1?2 :2; 
			fadeTime = waitTime;
			fadeTime2 = waitTime;
		}else if(curStage == 4){
			waitTime =level == 1?1 :7.5f;
			fadeTime = 1;
			fadeTime2 = 1;
			waitTime =level == 1?0.5f :7.5f;			
		}else{
			waitTime =level == 1?1 :7; 
			fadeTime = 1;
			fadeTime2 = 1;
			waitTime =level == 1?0.5f : 7;						
		}

		// tab1 is the model, tab2 the cn label, and tab3 the English label, which stays empty for
		// stage 0. Labels are placed at fixed local positions each time, and stage 1 starts the
		// spin in FixedUpdate.
		if(curStage == 0){
			tab1 = "develop-cell";
			tab2 = "cell-shell-develop";			
		}else if(curStage == 1){
			tab1 = "4week";	
			tab2  = "4-weeks-cn";
			tab3 = "Text-4";
			
			Tools.getGameObject("Text-4").transform.localPosition	= new Vector3(0,0.185f,0.153f);
			Tools.getGameObject("4-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.16f);
			isStartRotate = true;			
		}else if(curStage == 2){
			tab1 = "week8";	
			tab2  = "8-weeks-cn";
			tab3 = "Text-8";
			Tools.getGameObject("Text-8").transform.localPosition	= new Vector3(0,0.185f,0.153f);
			Tools.getGameObject("8-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.16f);
			
		}else if(curStage == 3){
			tab1 = "week013";
			tab2  = "20-weeks-cn";
			tab3 = "Text-20";
			Tools.getGameObject("Text-20").transform.localPosition	= new Vector3(0,0.185f,0.163f);
			Tools.getGameObject("20-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.170f);
			
		}else if(curStage == 4){
			tab1 = "week39";	
			tab2  = "39-weeks-cn";
			tab3 = "Text-39";
			Tools.getGameObject("Text-39").transform.localPosition	= new Vector3(0,0.185f,0.170f);
			Tools.getGameObject("39-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.177f);
		}
		
		Debug.Log(tab1 + "tab1 " +tab2);
		// Stage 8, the fade-in of week39, is the last step to run: the chain stops at 9, so the
		// week39 set stays on screen.
		if(nextStage < 9)
		{
			Transform fadeObject = Tools.FindChild(transform,tab1);
			Transform fadeFontObject = Tools.FindChild(transform,tab2);
			
			// A fade-in starts from zero opacity so the object does not flash at its old alpha
			// first. The cn label is zeroed only for stages 1 to 4.
			if(f == KFadeType.kfadeIn){
				Tools.setOpacity(fadeObject.renderer,0);
				if(curStage != 0 && level != 1){
					Tools.setOpacity(fadeFontObject.renderer,0);
				}	
				
			}
						
			// The cell is forced fully opaque before its own fade-in.
			if(curStage == 0 && level == 0){
 				Tools.setOpacity(Tools.getGameObject("develop-cell").renderer,1);				
			}


			// Only the model's Fade gets these shader names in this coroutine; labels use whatever
			// their Fade already holds.
			if(fadeObject){
				Fade objectFade = Tools.getGameObject(fadeObject.name).GetComponent<Fade>();
				objectFade.setCustomFadeShader("Transparent/Diffuse");
				objectFade.setCustomNormalShader("Transparent/VertexLitwithZ");
				print(objectFade);
				objectFade.fade(fadeObject,fadeTime,f);
				getHandeler().runAction(objectFade);
			}
			
			// The stage 0 cn object is not faded at this point; on stage 0 fade-out it is faded
			// only after the wait, with a 0.001 s duration.
			if(fadeFontObject ){
				if(curStage == 0){				
				}else		
				{
					Fade fadeAni = Tools.getGameObject(fadeFontObject.name).GetComponent<Fade>();
					fadeAni.fade(fadeFontObject,fadeTime2,f);
					getHandeler().runAction(fadeAni);
				}
			}
			// Renderers are switched on after the fades are set up, so a fade-in begins from the
			// zero opacity set above.
			Tools.getGameObject(tab1).renderer.enabled = true;
			Tools.getGameObject(tab2).renderer.enabled = true;
			if(tab3 != string.Empty){
				Transform fadeFontObjEn = Tools.FindChild(transform,tab3);	
				if(f == KFadeType.kfadeIn){
					Tools.setOpacity(fadeFontObjEn.renderer,0);
				}
				Tools.getGameObject(tab3).renderer.enabled = true;
				Fade fadeAni = Tools.getGameObject(fadeFontObjEn.name).GetComponent<Fade>();
				fadeAni.fade(fadeFontObjEn,fadeTime2,f);
				getHandeler().runAction(fadeAni);
			}
			// The wait fixes the step's length: fade times only set how long the Fade actions
			// take, not when the next step starts.
			yield return new WaitForSeconds(waitTime);
			if(curStage == 0 && level == 1){
				Fade fadeAni = Tools.getGameObject(fadeFontObject.name).GetComponent<Fade>();
				fadeAni.fade(fadeFontObject,0.001f,f);
				getHandeler().runAction(fadeAni);
			}
			// The next step gets the original incoming waitTime as its StageTime. It also gets
			// this step's table wait, which that step then overwrites with its own table.
			nextStage++;
			
			updateChangeStage(nextStage,nextTime,waitTime);
		}
	}

	/// <summary>
	/// A variant with other timings that never handles stage 0. The model fades almost at once
	/// while the labels fade over the wait time, no shaders are set, and rotation is not started.
	/// It chains through updateChangeStage, which starts updateDevelopStage, so later steps run
	/// with updateDevelopStage timings.
	/// </summary>
	public IEnumerator updateDevelopStage2(Hashtable t)
	{
		int nextStage = (int)t["nextStage"];
		float nextTime = 0;
		float holdTime = (float)t["StageTime"];
		float waitTime = (float)t["waitTime"];
		float fadeTime = 3;
		KFadeType f = KFadeType.kfadeInOut;
		string tab1 = "";
		string tab2 = "";
		string tab3 = "";
		nextTime = waitTime;
		int curStage = nextStage/2;
		int level = nextStage%2;	
		f =  (level == 0? KFadeType.kfadeIn: KFadeType.kfadeOut);
		float fadeTime2 = 0;
		if(curStage == 0){
			waitTime =level == 1?2 :6; 
			fadeTime = waitTime;
			fadeTime2 = waitTime;
		}else if(curStage == 4){
			// Stage 4 waits 8.5 s after fading in and does not wait at all after fading out; the
			// labels fade over that same wait.
			waitTime =level == 1?0 :8.5f;
			fadeTime = level == 1?0 :0.00001f;
			fadeTime2 = waitTime;
		}else{
			// fadeTime2 takes 1 s for a fade-out or 7 s for a fade-in before waitTime is replaced.
			// Example: level 1 gives fadeTime2 1 and waitTime 0.
			waitTime =level == 1?1 :7; 
			fadeTime = 0.00001f;			
			fadeTime2 = waitTime;
			waitTime =level == 1?0 : 7;						
		}

		if(curStage == 0){
			tab1 = "develop-cell";
			tab2 = "cell-shell-develop";			
		}else if(curStage == 1){
			tab1 = "4week";	
			tab2  = "4-weeks-cn";
			tab3 = "Text-4";
			Tools.getGameObject("Text-4").transform.localPosition	= new Vector3(0,0.185f,0.153f);
			Tools.getGameObject("4-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.16f);
		}else if(curStage == 2){
			tab1 = "week8";	
			tab2  = "8-weeks-cn";
			tab3 = "Text-8";		
			Tools.getGameObject("Text-8").transform.localPosition	= new Vector3(0,0.185f,0.153f);
			Tools.getGameObject("8-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.16f);
		}else if(curStage == 3){
			tab1 = "week013";
			tab2  = "20-weeks-cn";
			tab3 = "Text-20";
			Tools.getGameObject("Text-20").transform.localPosition	= new Vector3(0,0.185f,0.163f);
			Tools.getGameObject("20-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.170f);
			
		}else if(curStage == 4){
			tab1 = "week39";	
			tab2  = "39-weeks-cn";
			tab3 = "Text-39";
			Tools.getGameObject("Text-39").transform.localPosition	= new Vector3(0,0.185f,0.170f);
			Tools.getGameObject("39-weeks-cn").transform.localPosition	= new Vector3(0,0.185f,0.177f);
		}		
		Debug.Log(tab1 + "tab1 " +tab2);
		// Stage 0 requests, nextStage 0 or 1, do nothing here and end the chain without calling
		// updateChangeStage.
		if(nextStage < 9 && curStage!= 0 ){
			Transform fadeObject = Tools.FindChild(transform,tab1);
			Transform fadeFontObject = Tools.FindChild(transform,tab2);
			
			if(f == KFadeType.kfadeIn){
				Tools.setOpacity(fadeObject.renderer,0);
				if(curStage != 0 && level != 1){
					Tools.setOpacity(fadeFontObject.renderer,0);
				}	
			}		

			if(fadeObject){
				Fade objectFade = Tools.getGameObject(fadeObject.name).GetComponent<Fade>();
				print(objectFade);
				objectFade.fade(fadeObject,fadeTime,f);
				getHandeler().runAction(objectFade);
			}
			
			if(fadeFontObject ){
				if(curStage == 0 && level == 0 && f == KFadeType.kfadeIn ){		
				}else
				{
					Fade fadeAni = Tools.getGameObject(fadeFontObject.name).GetComponent<Fade>();
					fadeAni.fade(fadeFontObject,fadeTime2,f);
					getHandeler().runAction(fadeAni);
				}
			}

			Tools.getGameObject(tab1).renderer.enabled = true;
			Tools.getGameObject(tab2).renderer.enabled = true;
			if(tab3 != string.Empty){
				Transform fadeFontObjEn = Tools.FindChild(transform,tab3);	
				if(f == KFadeType.kfadeIn){
					Tools.setOpacity(fadeFontObjEn.renderer,0);
				}
				Tools.getGameObject(tab3).renderer.enabled = true;
				Fade fadeAni = Tools.getGameObject(fadeFontObjEn.name).GetComponent<Fade>();
				fadeAni.fade(fadeFontObjEn,fadeTime2,f);
				getHandeler().runAction(fadeAni);
			}
			yield return new WaitForSeconds(waitTime);
			nextStage++;
			updateChangeStage(nextStage,nextTime,waitTime);
		}
	}
	/// <summary>
	/// A variant with uniform timing: it waits 1 s after a fade-out and 4 s after a fade-in. Labels
	/// are placed at their recorded y and z with a fixed negative x, and like the others it chains
	/// into updateDevelopStage.
	/// </summary>
	public IEnumerator updateDevelopStage_bak(Hashtable t)
	{
		int nextStage = (int)t["nextStage"];
		float nextTime = 0;
		float holdTime = (float)t["StageTime"];
		float waitTime = (float)t["waitTime"];
		float fadeTime = 3;
		KFadeType f = KFadeType.kfadeInOut;
		string tab1 = "";
		string tab2 = "";
		string tab3 = "";
		nextTime = waitTime;
		int curStage = nextStage/2;
		int level = nextStage%2;	
		f =  (level == 0? KFadeType.kfadeIn: KFadeType.kfadeOut);
			
		waitTime =level == 1?1 :4; //next stage

		waitTime =level == 1 && curStage == 0? waitTime : waitTime;
		
		Debug.Log("level"+ level + "fade "+f);
		// Example: a fade-in gives fadeTime 3 and fadeTime2 2; a stage 0 fade-out gives 2 and 3;
		// any other fade-out gives 3 and 2.
		fadeTime = f == KFadeType.kfadeIn?3: (level == 1 && curStage == 0)?2:3;
		
		float fadeTime2 = f == KFadeType.kfadeIn? 2:(level == 1 && curStage == 0)?3:2;
		
		if(curStage == 0){
			tab1 = "develop-cell";
			tab2 = "cell-shell-develop";			
		}else if(curStage == 1){
			tab1 = "4week";	
			tab2  = "4-weeks-cn";
			tab3 = "Text-4";
			Tools.getGameObject("Text-4").transform.localPosition	= new Vector3(-0.036f,orgWeek_4_Pos.y,orgWeek_4_Pos.z);
			Tools.getGameObject("4-weeks-cn").transform.localPosition	= new Vector3(-0.03f,orgWeek_4_Pos_cn.y,orgWeek_4_Pos_cn.z);
		}else if(curStage == 2){
			tab1 = "week8";	
			tab2  = "8-weeks-cn";
			tab3 = "Text-8";
			Tools.getGameObject("Text-8").transform.localPosition	= new Vector3(-0.038f,orgWeek_8_Pos.y,orgWeek_8_Pos.z);
			Tools.getGameObject("8-weeks-cn").transform.localPosition	= new Vector3(-0.033f,orgWeek_8_Pos_cn.y,orgWeek_8_Pos_cn.z);
			
		}else if(curStage == 3){
			tab1 = "week013";
			tab2  = "20-weeks-cn";
			tab3 = "Text-20";
			Tools.getGameObject("Text-20").transform.localPosition	= new Vector3(-0.0428f,orgWeek_20_Pos.y,orgWeek_20_Pos.z);
			Tools.getGameObject("20-weeks-cn").transform.localPosition	= new Vector3(-0.037f,orgWeek_20_Pos_cn.y,orgWeek_20_Pos_cn.z);
		}else if(curStage == 4){
			tab1 = "week39";	
			tab2  = "39-weeks-cn";
			tab3 = "Text-39";
			Tools.getGameObject("Text-39").transform.localPosition	= new Vector3(-0.0436f,orgWeek_39_Pos.y,orgWeek_39_Pos.z);
			Tools.getGameObject("39-weeks-cn").transform.localPosition	= new Vector3(-0.0385f,orgWeek_39_Pos_cn.y,orgWeek_39_Pos_cn.z);
		}		
		Debug.Log(tab1 + "tab1 " +tab2);
		if(nextStage < 9)
		{
			Transform fadeObject = Tools.FindChild(transform,tab1);
			Transform fadeFontObject = Tools.FindChild(transform,tab2);
			
			if(f == KFadeType.kfadeIn){
				Tools.setOpacity(fadeObject.renderer,0);
				if(curStage != 0 && level != 1){
					Tools.setOpacity(fadeFontObject.renderer,0);
				}	
			}		
			if(fadeObject){
				Fade objectFade = Tools.getGameObject(fadeObject.name).GetComponent<Fade>();
				print(objectFade);
				objectFade.fade(fadeObject,fadeTime,f);
				getHandeler().runAction(objectFade);
			}
			
			if(fadeFontObject){
				if(curStage == 0 && level == 0 && f == KFadeType.kfadeIn ){		
				}else
				{
					Fade fadeAni = Tools.getGameObject(fadeFontObject.name).GetComponent<Fade>();
					fadeAni.fade(fadeFontObject,fadeTime2,f);
					getHandeler().runAction(fadeAni);
				}
			}
			Tools.getGameObject(tab1).renderer.enabled = true;
			Tools.getGameObject(tab2).renderer.enabled = true;
			if(tab3 != string.Empty){
				Transform fadeFontObjEn = Tools.FindChild(transform,tab3);	
				if(f == KFadeType.kfadeIn){
					Tools.setOpacity(fadeFontObjEn.renderer,0);
				}
				Tools.getGameObject(tab3).renderer.enabled = true;
				Fade fadeAni = Tools.getGameObject(fadeFontObjEn.name).GetComponent<Fade>();
				fadeAni.fade(fadeFontObjEn,fadeTime2,f);
				getHandeler().runAction(fadeAni);
			}
			yield return new WaitForSeconds(waitTime);
			nextStage++;
			updateChangeStage(nextStage,nextTime,waitTime);
		}
	}
	/// <summary>
	/// Boxes one int and two floats under the keys the coroutines read. The coroutine is started by
	/// name, so each call starts updateDevelopStage whichever variant called it.
	/// </summary>
	public void updateChangeStage(int nextStage, float time ,float wait)
	{
		Hashtable t = new Hashtable();
		t.Add("nextStage",nextStage);
		t.Add("StageTime",time);
		t.Add("waitTime",wait);
		StartCoroutine("updateDevelopStage",t);		
	}
	
	/// <summary>
	/// The clip name is ignored. The chain starts at nextStage 1, the fade-out of stage 0, so the
	/// stage 0 fade-in step is never run from here.
	/// </summary>
	public override void playAni(string clip){
		updateChangeStage(1,2,2);		
	}
}
