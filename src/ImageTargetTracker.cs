using UnityEngine;
/// <summary>
/// Keep track of each trackables status
/// Disable the objects related to the Trackable when it is lost
/// </summary>
public class ImageTargetTracker : MonoBehaviour, ITrackableEventHandler
{
	TrackableBehaviour trackable;

	
	// Use this for initialization
	void Start () {
			// Registers with the first TrackableBehaviour found, so with more than one target in
			// the scene only that one drives pause and resume.
			trackable = (TrackableBehaviour) FindObjectOfType (typeof(TrackableBehaviour));
			trackable.RegisterTrackableEventHandler (this);
			print(trackable.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	// Disable the objects related to the Trackable when it is lost
	public void OnTrackableStateChanged(
		TrackableBehaviour.Status previousStatus,
		TrackableBehaviour.Status newStatus)
	{
		// The ScreenUI object is looked up on every status change, and pause or resume is skipped
		// if it has no MainApplication.
		MainApplication gameFunctions = Tools.getGameObject("ScreenUI").GetComponent<MainApplication>();
		// Both DETECTED and TRACKED count as visible; any other status hides this object's
		// children and pauses the application.
		if (newStatus == TrackableBehaviour.Status.DETECTED || 
			newStatus == TrackableBehaviour.Status.TRACKED)
		{
			if(gameFunctions){gameFunctions.resume();}
		}
		else
		{
			// The children are hidden before pause is called, and they are not shown again here on
			// resume.
			OnTrackingLost();
			if(gameFunctions){gameFunctions.pause();}
		}
	}
	
	
	private void OnTrackingFound()
	{
		Renderer[] rendererComponenets = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

		// Enable rendering:
		foreach (Renderer component in rendererComponenets)
			component.enabled = true;

		// Enable colliders:
		foreach (Collider component in colliderComponents)
			component.enabled = true;
		
		Debug.Log("Trackable " + trackable.TrackableName + " found");
	}
	
	
	private void OnTrackingLost()
	{
		Renderer[] rendererComponenets = GetComponentsInChildren<Renderer>(true);
		Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

		// Disable rendering:
		foreach (Renderer component in rendererComponenets)
			component.enabled = false;

		// Disable colliders:
		foreach (Collider component in colliderComponents)
			component.enabled = false;

		Debug.Log("Trackable " + trackable.TrackableName + " lost");
	}
}
