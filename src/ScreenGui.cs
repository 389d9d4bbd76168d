/*
 * Draws the bottom control bar and switches the scene between the stages of an animated sequence.
 * Unless StageMgr reports a pause, each OnGUI pass draws a box, four image buttons and a logo, all
 * scaled to the screen. A click hides the scene parts that aren't needed, shows and restarts one
 * part, stores the new stage in StageMgr.gameStage and highlights its button. Update polls
 * StageMgr every frame. When a stage reaches its end state, the highlight is cleared and the next
 * stage's button blinks.
 */
using UnityEngine;

public class ScreenGui : MonoBehaviour {
	public string gameStatus;     
	public string AppStatus; 
	public GUIStyle btnReplayStale;
	/// <summary>
	/// The three stage-button styles switch between plain and highlighted textures at runtime.
	/// Their names must be exactly btnImplementationState, btnCellState and bornState, because
	/// updateButtonClickState matches on the name it receives.
	/// </summary>
	public GUIStyle btnImplementationState;
	public GUIStyle btnCellState;
	public GUIStyle bornState;
	public GUIStyle logoStyle;
	/// <summary>
	/// Set when a highlight is applied, so updateNextGameStage clears it once per end state rather
	/// than reloading textures every frame.
	/// </summary>
	private bool isDirtyGUI;
	private string nextState;
	/// <summary>
	/// Seconds left before the blinking button toggles. blinkAni counts it down and restarts it
	/// from GameConfig.btnBlinkTime.
	/// </summary>
	private float blinkAniDuration = GameConfig.btnBlinkTime;
	/// <summary>
	/// While this is true, the test buttons and the stage readout stay hidden.
	/// </summary>
	private bool isUAT = true;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {

		// While the game is paused, no bar or buttons are drawn, so none of the stage controls can
		// be clicked.
		if(StageMgr.sharedMgr().stage != KStage.stage_pause){
			int screenW = Screen.width;
			int screenH = Screen.height;

			// s fits a 1024x768 reference into the screen by the tighter axis. At 1280x720, sw =
			// 1.25 and sh = 0.9375, so s = 0.9375 and the 50-unit bar is about 46.9 pixels tall.
			float stdScreenW = 1024;
			float stdScreenH = 768;
			float sw = screenW/stdScreenW;
			float sh = screenH/stdScreenH;
			float s = (sw >= sh)? sh : sw;

			float screenRatio = (float)screenW/screenH;
			float stdScreenRatio = screenRatio;
			if(screenW>= screenH){
				stdScreenRatio = 1.0f*s;

			}else{
				// In portrait the reference flips to 768x1024. At 720x1280, sw = 0.9375 and sh =
				// 1.25, so s is again 0.9375.
				stdScreenW = 768;
				stdScreenH = 1024;
				sw = screenW/stdScreenW;
				sh = screenH/stdScreenH;
				s = (sw >= sh)? sh : sw;

				stdScreenRatio = 1.0f*s;

			}


			GUI.Box (new Rect (0,screenH-50*stdScreenRatio,screenW,50*stdScreenRatio),string.Empty);

			// btnReplayStale
			if (GUI.Button (new Rect (24,screenH-47*stdScreenRatio,50*stdScreenRatio,43*stdScreenRatio), string.Empty,btnReplayStale)) {
				// Replay shows only the uterus, sets the stage back to stage_normal, clears all
				// highlights and sets the light to 0.2. Each named object must be active, because
				// GameObject.Find skips inactive objects and its result is used without a null
				// check.
				Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
				uterus.show();

				Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
				ovary.hide();

				CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
				cellDivision.hide();

				Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
				implementation.hide();

				Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
				develop.reset();
				develop.hide();

				StageMgr.sharedMgr().gameStage = KGameStage.stage_normal;
				updateButtonClickState("");

				Tools.getGameObject("Point light").light.intensity = 0.2f;
			}

			//Implementation
			if (GUI.Button (new Rect (43*stdScreenRatio+24+20,screenH-45*stdScreenRatio,128*stdScreenRatio,43*stdScreenRatio),string.Empty,btnImplementationState)) {
				
				// The stage buttons sit side by side, each 128*r wide, starting at x = 43*r + 44.
				// This one resets the ovary, plays its first clip and sets stage_felization.
				Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
				uterus.hide();

				CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
				cellDivision.hide();
				
				Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
				ovary.show();
				ovary.reset();
				ovary.playAni("fertiliationStep1v2");
				
				Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
				implementation.hide();

				Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
				develop.hide();
				develop.reset();
				
				updateButtonClickState(btnImplementationState.name);
				StageMgr.sharedMgr().gameStage = KGameStage.stage_felization;

				Tools.getGameObject("Point light").light.intensity = 0.2f;
			}
			
			//Cell division state
			if (GUI.Button (new Rect(43*stdScreenRatio+24+20+128*stdScreenRatio,screenH-45*stdScreenRatio,128*stdScreenRatio,43*stdScreenRatio), string.Empty, btnCellState)) {

				// Of the three bar buttons, only this one raises the light to 0.8. The other two
				// set it back to 0.2.
				Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
				uterus.hide();
				
				Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
				ovary.hide();

				CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
				cellDivision.show();
				cellDivision.reset();
				cellDivision.playAni("cell_division");

				Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
				implementation.hide();

				Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
				develop.hide();
				develop.reset();

				updateButtonClickState(btnCellState.name);
				StageMgr.sharedMgr().gameStage = KGameStage.stage_implementation1;

				Tools.getGameObject("Point light").light.intensity = 0.8f;
			}
			
			//Birth state
			if (GUI.Button (new Rect(43*stdScreenRatio+24+20+256*stdScreenRatio,screenH-45*stdScreenRatio,128*stdScreenRatio,43*stdScreenRatio), string.Empty, bornState)) {
				// Sets stage_develop_week4. updateNextGameStage clears this highlight once the
				// stage reaches stage_develop_end.
				Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
				uterus.hide();
				
				Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
				ovary.hide();
				
				CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
				cellDivision.hide();

				Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
				implementation.hide();

				Develop develop = Tools.getGameObject("develop22").GetComponent<Develop>();
				develop.show();
				develop.reset();
				develop.playAni("develop"); 
				
				StageMgr.sharedMgr().gameStage = KGameStage.stage_develop_week4;
				updateButtonClickState(bornState.name);
				print("bornState");
				Tools.getGameObject("Point light").light.intensity = 0.2f;
			}

			// The logo's left edge is 128 reference units from the right edge. At 1280 wide with r
			// = 0.9375, x = 1160.
			float bw = screenW;
			float bh = 128;
			GUI.Label(new Rect(bw-bh*stdScreenRatio,screenH-37*stdScreenRatio,100*stdScreenRatio,29*stdScreenRatio),string.Empty, logoStyle);
			
			
			if(!isUAT){

				// In stage_felizationStep2, Ani 1 plays the second step on OvaryB and keeps that
				// stage. Otherwise it restarts the first step on Ovary and sets stage_felization.
				if(GUI.Button(new Rect(screenW*0.25f-50,screenH*0.85f-20,100,40),"Ani 1")){
					if(StageMgr.sharedMgr().gameStage == KGameStage.stage_felizationStep2){
						Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
						uterus.hide();
						
						Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
						ovary.hide();
						
						CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
						cellDivision.hide();
						
						OvaryB ovaryB = Tools.getGameObject("fertilizationS13-b").GetComponent<OvaryB>();
						ovaryB.show();
						
						Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
						implementation.hide();
						
						
						ovaryB.playAni("fertilizationStep2");
						
						StageMgr.sharedMgr().gameStage = KGameStage.stage_felizationStep2;
					}else{
						Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
						uterus.hide();
						
						CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
						cellDivision.hide();

						Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
						ovary.show();
						ovary.reset();
						ovary.playAni("fertiliationStep1");
						
						OvaryB ovaryB = Tools.getGameObject("fertilizationS13-b").GetComponent<OvaryB>();
						ovaryB.hide();

						Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
						implementation.hide();
						
						StageMgr.sharedMgr().gameStage = KGameStage.stage_felization;
					}

				}

				// Replays cell division like the cell button, but leaves highlights and light
				// intensity unchanged.
				if(GUI.Button(new Rect(screenW*0.5f-50,screenH*0.85f-20,100,40),"Ani 2")){
					Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
					uterus.hide();
					
					Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
					ovary.hide();
					
					OvaryB ovaryB = Tools.getGameObject("fertilizationS13-b").GetComponent<OvaryB>();
					ovaryB.hide();
					
					CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
					cellDivision.show();
					cellDivision.reset();
					cellDivision.playAni("cell_division");
					
					Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
					implementation.hide();
					
					StageMgr.sharedMgr().gameStage = KGameStage.stage_implementation1;
				}

				if(GUI.Button(new Rect(screenW*0.75f-50,screenH*0.85f-20,100,40),"Ani 3")){
				}			

				// Works like Replay but also hides OvaryB, and leaves develop, the highlights and
				// the light as they are.
				if(GUI.Button(new Rect(screenW*0.95f-50,screenH*0.1f-20,100,40),"reset")){
					Uterus uterus = Tools.getGameObject ("Uterus_02").GetComponent<Uterus>();
					uterus.show();
					
					Ovary ovary = Tools.getGameObject("fertilizationS13-a").GetComponent<Ovary>();
					ovary.hide();
					
					OvaryB ovaryB = Tools.getGameObject("fertilizationS13-b").GetComponent<OvaryB>();
					ovaryB.hide();
					
					CellDivision cellDivision = Tools.getGameObject("Implantation_v3-a").GetComponent<CellDivision>();
					cellDivision.hide();
					
					Implementation implementation = Tools.getGameObject("Implantation_v3-b").GetComponent<Implementation>();
					implementation.hide();
					StageMgr.sharedMgr().gameStage = KGameStage.stage_normal;
				}
			}
		}

		// The readout sits outside the pause check, so it is drawn even while the game is paused.
		if (GameConfig.isDebug && !isUAT) {
			if(StageMgr.sharedMgr().gameStage == KGameStage.stage_felization){
				gameStatus = "stage_felization";
			}

			if(StageMgr.sharedMgr().gameStage == KGameStage.stage_felizationStep2){
				gameStatus = "stage_felizationStep2";
			}
			
			if(StageMgr.sharedMgr().gameStage == KGameStage.stage_implementation1){
				gameStatus = "stage_implementation1";
			}
			
			if(StageMgr.sharedMgr().gameStage == KGameStage.stage_implementation2){
				gameStatus = "stage_implementation2";
			}
			
			GUI.Box (new Rect (20, 20, 150, 40), gameStatus);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polling every frame drives both the highlight reset and the blink timing, since blinkAni
		// subtracts Time.deltaTime on each call.
		updateNextGameStage ();
	}

	void zoomToOvary(){
		
	}
	
	/// <summary>
	/// Highlights one stage button and gives the other two their plain textures, all loaded from
	/// Resources under Texture/ui. An empty string restores all three plain textures without
	/// marking the GUI dirty. Any other unknown name changes nothing.
	/// </summary>
	public void updateButtonClickState(string state){
		print (state);
		if (state == "bornState") {
			isDirtyGUI = true;
			bornState.normal.background = Resources.Load ("Texture/ui/green_highlight") as Texture2D;
			btnImplementationState.normal.background = Resources.Load ("Texture/ui/purple") as Texture2D;
			btnCellState.normal.background = Resources.Load ("Texture/ui/orange") as Texture2D;
		}
		
		if (state == "btnImplementationState") {
			isDirtyGUI = true;
			bornState.normal.background = Resources.Load ("Texture/ui/green") as Texture2D;
			btnImplementationState.normal.background = Resources.Load ("Texture/ui/purple_highlight") as Texture2D;
			btnCellState.normal.background = Resources.Load ("Texture/ui/orange") as Texture2D;
		}
		
		if (state == "btnCellState") {
			isDirtyGUI = true;
			bornState.normal.background = Resources.Load ("Texture/ui/green") as Texture2D;
			btnImplementationState.normal.background = Resources.Load ("Texture/ui/purple") as Texture2D;
			btnCellState.normal.background = Resources.Load ("Texture/ui/orange_highlight") as Texture2D;
		}

		if (state == "") {
			bornState.normal.background = Resources.Load ("Texture/ui/green") as Texture2D;
			btnImplementationState.normal.background = Resources.Load ("Texture/ui/purple") as Texture2D;
			btnCellState.normal.background = Resources.Load ("Texture/ui/orange") as Texture2D;
		}
	}

	/// <summary>
	/// These checks run every frame while the stage stays at an end state. The highlight reset
	/// happens once, and blinking continues until a click changes gameStage.
	/// </summary>
	public void updateNextGameStage(){
		if (StageMgr.sharedMgr ().gameStage == KGameStage.stage_develop_end) {
			if(isDirtyGUI){
				updateButtonClickState("");
				isDirtyGUI = false;
			}
		}

		if (StageMgr.sharedMgr ().gameStage == KGameStage.stage_felization_end) {
			if(isDirtyGUI){
				updateButtonClickState("");
				isDirtyGUI = false;
			}

			print("updateNextGameStage");
			// After fertilization ends, the cell-division button blinks. After implementation
			// ends, bornState blinks.
			blinkAni(btnCellState);



		}

		if(StageMgr.sharedMgr().gameStage == KGameStage.stage_implementation_end){
			if(isDirtyGUI){
				updateButtonClickState("");
				isDirtyGUI = false;
			}
			
			print("updateNextGameStage");
			blinkAni(bornState);
		}
		
	}

	/// <summary>
	/// Toggles the style between its plain and _highlight texture once every
	/// GameConfig.btnBlinkTime seconds, working from the current texture name: orange becomes
	/// orange_highlight and back. A single timer field serves every style passed in.
	/// </summary>
	public void blinkAni(GUIStyle style){

		blinkAniDuration = blinkAniDuration - Time.deltaTime;
		
		if (blinkAniDuration <= 0) {

			// The current texture must be non-null and named after a file under Texture/ui, or the
			// next lookup fails.
			string texturename = style.normal.background.name;
			print ("texturename"+texturename);
			if (texturename.EndsWith ("_highlight")) {
				texturename = texturename.Replace("_highlight","");
				print ("new name Texture/ui/"+texturename);
				style.normal.background = Resources.Load ("Texture/ui/"+texturename) as Texture2D;
			} else {
				texturename = texturename+ "_highlight";
				style.normal.background = Resources.Load ("Texture/ui/"+texturename) as Texture2D;
				print ("new name Texture/ui/"+texturename);
			}

			
			
			blinkAniDuration = GameConfig.btnBlinkTime;
		}
	}


}
