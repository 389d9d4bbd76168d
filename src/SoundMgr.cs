/*
 * Lazily created shared sound helper. play loads a clip from Resources by path and plays it once,
 * at volume scale 2, on the object's AudioSource, but only while effects are enabled.
 */
using UnityEngine;

public class SoundMgr {
	
	public bool isEnableFx;
	public bool isPause;
	
	static SoundMgr mSoundmgr;
	
	public SoundMgr(){
		isPause = false;
		isEnableFx = true;
		
	}
	
	public static SoundMgr sharedSoundMgr(){
		if (mSoundmgr == null) {
			mSoundmgr = new SoundMgr();
			
		}
		
		return mSoundmgr;
	}
	
	public  void play(GameObject gameObj,string file){
		
		AudioClip ac = Resources.Load(file) as AudioClip;
		
		if (isEnableFx) {
			gameObj.audio.PlayOneShot(ac,2);
		}
	}
	
	public static void stop(GameObject gameObj,string file){
		
		gameObj.audio.Stop();
	}
	
	/// <summary>
	/// Pauses all audio globally through AudioListener.
	/// </summary>
	public void pause(){
		isPause = true;
		AudioListener.pause = isPause;
	}
	
	public void resume(){
		isPause = false;
		AudioListener.pause = isPause;
	}
	
	public bool isEnable{
		get{
			return isEnableFx;
		}
		set {
			isEnableFx = value;
		}
	}
	
	
}
