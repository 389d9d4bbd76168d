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
			_nsx = scaleTo;
			_nsy = scaleTo;
			_nsz = scaleTo;
			_used_Dt = dt;
	}

	public void scaleBy (Transform t, float dt, float scaleBy)
	{
			_target = t;
			_duration = dt;
			_nsx = transform.localScale.x + scaleBy;
			_nsy = transform.localScale.y + scaleBy;
			_nsz = transform.localScale.z + scaleBy;
			_used_Dt = dt;
	}

	public void scaleTo (Transform t, float dt, float sx, float sy)
	{
			_target = t;
			_duration = dt;
			_nsx = sx;
			_nsy = sy;
			_nsz = 0;
			_used_Dt = dt;
	}

	public void scaleBy (Transform t, float dt, float sx, float sy)
	{
			_target = t;
			_duration = dt;
			_nsx = transform.localScale.x + sx;
			_nsy = transform.localScale.y + sy;
			_nsz = 0;
			_used_Dt = dt;
	}

	public override void startWithTarget ()
	{
			if (_start ==true && _isEnd==false) {
			 

					Vector3 scale = _target.localScale;
					// Adds _ns/_duration per second, so the full _ns is added over the run. For
					// example, scaleTo(t, 2, 0.5) from scale 1 ends near 1.5.
					scale += new  Vector3 (_nsx / _duration * Time.deltaTime, _nsy / _duration * Time.deltaTime, _nsz / _duration * Time.deltaTime);
					_target.localScale = scale;

					// _used_Dt counts down from the duration. The last frame can overshoot by up
					// to one deltaTime.
					_used_Dt -= Time.deltaTime;
					if (_used_Dt <= 0) {
							
							_isEnd = true;
					}
			}
	}
}
