using UnityEngine;

public class CameraCustom : MonoBehaviour {
	
		public CameraCustom ()
		{
			
		}
	
		public static void setAutoFocus ()
		{
				// Vuforia provides a high-level API for controlling a subset
				// of the camera properties. With the code below, you can
				// easily change the current focus mode at runtime.
				if (!CameraDevice.Instance.SetFocusMode (
						CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO)) {
						
						// Falls back to trigger autofocus when continuous autofocus is refused;
						// that mode focuses once per request.
						CameraDevice.Instance.SetFocusMode (CameraDevice.FocusMode.FOCUS_MODE_TRIGGERAUTO);
				}
		}
		// Use this for initialization
		void onStart ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Each tap release asks the camera to focus again.
				if (Input.GetMouseButtonUp (0))
						setAutoFocus ();
		}
}
