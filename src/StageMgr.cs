/*
 * Process-wide holder of two stage values, created on the first sharedMgr call with
 * stage_waiting_lauching and stage_normal. Its properties simply read and write those values.
 */
using UnityEngine;

public class StageMgr  {
	KStage curStage;
	KGameStage curGameStage;
	static StageMgr mstageMgr;
	
	private StageMgr(){
		init ();
	}
	
	
	public static StageMgr sharedMgr(){
		
		if (mstageMgr == null) {
			mstageMgr = new StageMgr();
		
		}
		
		return mstageMgr;
	}
	
	void init(){
		curStage = KStage.stage_waiting_lauching;
		curGameStage = KGameStage.stage_normal;
		
	}
	
	public KStage stage{
		
		get{
			return curStage;
		}
		set{
			curStage = value;
		}
	}

	public KGameStage gameStage{
		
		get{
			return curGameStage;
		}
		set{
			curGameStage = value;
		}
	}

}
