using UnityEngine;

public class Action : MonoBehaviour {
	
		public float _duration;
		public Transform _target;
		public bool _isEnd; // If the action is end, the property will be true, or false.
		public bool _start;
		public string aniTag = string.Empty;

		public Action()
		{
				_duration = 0f;
		}

		// Use this for initialization
		void Start ()
		{			
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Every frame hands control to the subclass; subclasses act only while _start is
				// set and _isEnd is clear.
				startWithTarget ();
		}

		public virtual	void startWithTarget ()
		{
		}

		public virtual void onActionComplete ()
		{
		}
}
