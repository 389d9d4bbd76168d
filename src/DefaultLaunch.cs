/*
 * Splash screen that scales four GUITextures to fit a 1024x768 reference (768x1024 in portrait)
 * and loads scene index 1 after two seconds.
 */
using UnityEngine;

public class DefaultLaunch : MonoBehaviour {

		public GUITexture logo;
		public GUITexture text;
		public GUITexture Dorlezo;
		public GUITexture bg;
		 
		private float delay;
	
	void OnGUI(){
			int sw = Screen.width;
			int sh = Screen.height;

			float defaultLaunchW = 1024;
			float defaultLaunchH = 768;
			float scaleW =1.0f * sw / defaultLaunchW;
			float scaleH = 1.0f * sh/defaultLaunchH;
			// The smaller ratio keeps the layout on screen; for example, 1280x800 gives 1.25 and
			// about 1.04, so the scale is about 1.04.
			float currentScale = (scaleW >= scaleH ? scaleH : scaleW);

			float scale;
			if(sw>=sh)
			{
				scale =1;
				scale *= currentScale;
			}
			else
			{	
				defaultLaunchW = 768;
				defaultLaunchH = 1024;
				scaleW =1.0f * sw / defaultLaunchW;
				scaleH = 1.0f * sh/defaultLaunchH;
				currentScale = (scaleW >= scaleH ? scaleH : scaleW);

				scale =1;
				scale *= currentScale;
			}
			// The reference is narrower than tall only when the portrait branch swapped it.
			if(defaultLaunchW<defaultLaunchH)
			{
				logo.pixelInset = new Rect(-64*scale,-64*scale,128*scale,128*scale);
				text.pixelInset =new Rect(-347*scale,400*scale,347*scale,130*scale);
				Dorlezo.pixelInset =new Rect(-80*scale,-400*scale,160*scale,58*scale);
				// The background covers the whole screen, centred, in unscaled pixels.
				bg.pixelInset=new Rect(-sw/2,-sh/2,sw,sh);
			}
			else
			{
				logo.pixelInset = new Rect(-64*scale,-64*scale,128*scale,128*scale);
				text.pixelInset =new Rect((-defaultLaunchW+100+347)*scale,200*scale,347*scale,130*scale);
				Dorlezo.pixelInset =new Rect((defaultLaunchW/2-100)*scale,-300*scale,160*scale,58*scale);
				
				bg.pixelInset=new Rect(-sw/2,-sh/2,sw,sh);
			}
	}

	void Start () {
		delay=2.0f;
	}
	
	void Update () {
		float dt =Time.deltaTime;
		delay -=dt;
		if(delay <= 0)
			Application.LoadLevel(1);
	}
}
