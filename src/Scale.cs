/*
 * Action that changes the target's localScale linearly over _duration. The scaleTo overloads store
 * the difference from the current scale and the scaleBy overloads store the change directly; the
 * two-value overloads leave z unchanged.
 */
using UnityEngine;

public class Scale : Action {
	
	private float _nsx;
	private float _nsy;
	private float _nsz;
	private float _used_Dt;

	public Scale ()
	{
	}

	public void scaleTo (Transform t, float dt, float scaleTo)
	{
			_target = t;
			_duration = dt;
			// For example, a current x of 1 with scaleTo 0.5 stores _nsx = -0.5.
			_nsx = scaleTo - t.localScale.x;
			_nsy = scaleTo - t.localScale.y;
			_nsz = scaleTo - t.localScale.z;
			_used_Dt = dt;
			_isEnd = false;
	}

	public void scaleBy (Transform t, float dt, float scaleBy)
	{
			_target = t;
			_duration = dt;
			_nsx = scaleBy;
			_nsy = scaleBy;
			_nsz = scaleBy;
			_used_Dt = dt;
			_isEnd = false;
	}

	public void scaleTo (Transform t, float dt, float sx, float sy)
	{
			_target = t;
			_duration = dt;
			_nsx = sx - t.localScale.x;
			_nsy = sy - t.localScale.y;
			_nsz = 0;
			_used_Dt = dt;
			_isEnd = false;
	}

	public void scaleBy (Transform t, float dt, float sx, float sy)
	{
			_target = t;
			_duration = dt;
			_nsx = sx;
			_nsy = sy;
			_nsz = 0;
			_used_Dt = dt;
			_isEnd = false;
	}

	public override void startWithTarget ()
	{
			if (_start ==true && _isEnd==false) {
			 

					Vector3 scale = _target.localScale;
					// Adds _ns/_duration per second, so the full _ns is added over the run. For
					// example, scaleTo(t, 2, 0.5) from scale 1 ends near 0.5.
					scale += new  Vector3 (_nsx / _duration * Time.deltaTime, _nsy / _duration * Time.deltaTime, _nsz / _duration * Time.deltaTime);
					_target.localScale = scale;

					// _used_Dt counts down the remaining time. The action ends on the first frame
					// it reaches 0 or less, so the last step can overshoot by part of a frame.
					_used_Dt -= Time.deltaTime;
					if (_used_Dt <= 0) {
							
							_isEnd = true;
					}
			}
	}
}
