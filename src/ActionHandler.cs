/*
 * Keeps a queue of actions and starts one by setting its _start flag. The action component's own
 * per-frame Update then advances it through startWithTarget.
 */
using UnityEngine;
using System.Collections;
using System.Timers;

public class ActionHandler : MonoBehaviour {
	
		private Transform self;
		private System.Timers.Timer t;

		public Queue actionList_;

		public Action curRunningAction;

		public ActionHandler ()
		{
				actionList_ = new Queue ();
		}

		public	int getRunningActionList ()
		{
				return actionList_.Count;
		}

		public void addAction (Action act)
		{
				Debug.Log ("add" + act);
				actionList_.Enqueue (act);
				Debug.Log ("update" + actionList_.Count);
		}

		public void runAction (Action act)
		{
				// This only arms the action. It does not enqueue it or reset _isEnd, so the fade
				// or scale setup call must come first.
				act._start = true;
		}

		// Use this for initialization
		void Start ()
		{
		}

		void init ()
		{
		}
}
