/*
 * Base component for animated scene objects. init attaches an ActionHandler, a Fade and a Scale to
 * the same GameObject; the fade helpers later fetch these with GetComponent and arm them through
 * the handler. playAni plays a legacy Animation clip and starts a coroutine that waits for the
 * clip's length, then calls the overridable complete hook. hide, OnPause, OnStop and reset stop
 * coroutines and rewind every animation state to its first frame.
 */
using UnityEngine;
using System.Collections;

public class BaseObject : MonoBehaviour {
	
		public ActionHandler mhandler;
		public bool _isRendering;

		public BaseObject ()
		{	
		}
			
		void Start ()
		{
				init ();
		}

		void Update ()
		{
		}

		void Awake ()
		{

		}

		public void init ()
		{
				// mhandler is assigned here, and the Fade lookups in the fade helpers find nothing
				// until these components exist, so init has to run before any of those helpers.
				mhandler = this.gameObject.AddComponent<ActionHandler> ();
				this.gameObject.AddComponent<Fade> ();
				this.gameObject.AddComponent<Scale> ();
		}

		public ActionHandler getHandeler ()
		{
				return mhandler;
		}

		public void visit ()
		{
				Renderer[] components = transform.GetComponentsInChildren<Renderer> ();
				foreach (Renderer comp in components) {
						print (comp.name + comp);
						comp.enabled = false;
				}
		}

		public virtual void show ()
		{
				Transform root = this.GetComponent<Transform> ();
				Tools.setVisibleAll (root, true);
		}

		public virtual void hide ()
		{
				Transform root = this.GetComponent<Transform> ();
				Tools.setVisibleAll (root, false);
				OnPause ();
		}

		public virtual void OnPause ()
		{
				if (animation && animation.isPlaying) {
						StopAllCoroutines ();
						animation.Stop ();
						animationResetAll ();
				}
		}
	
		public virtual void OnStop ()
		{
				if (animation.isPlaying) {
						StopAllCoroutines ();
						animation.Stop ();
						animationResetAll ();
				}

		}

		public virtual void OnResume ()
		{
		}

		public virtual void reset ()
		{
				StopAllCoroutines ();
				animationResetAll ();
		}

		public virtual void playAni (string clip)
		{
				print ("playAni Clip" + clip);
				animation.Play (clip);
				print ("playAni");
				StartCoroutine (onComplete (clip));
		}

		public IEnumerator	onComplete (string aniName)
		{
				// The wait is the clip length in seconds. OnPause, OnStop and reset call
				// StopAllCoroutines, which cancels this wait, so complete is not called for that
				// clip.
				float delay = animation.GetClip (aniName).length;
				print (delay);
				yield return new WaitForSeconds (delay);
				complete (aniName);
		}

		/*reset animation*/
		public	void animationResetAll ()
		{
				// Each state is played, set to time 0 and sampled so the pose matches frame zero,
				// then disabled so it does not keep advancing.
				foreach (AnimationState state in animation) {
						if (state) {
								animation.Play (state.name);
								state.time = 0;
								state.enabled = true;
								animation.Sample ();
								state.enabled = false;
						}
				}

		}

		public void animationFadeOut (float time)
		{
				// Alpha is forced to 1 first so the fade-out starts fully visible; the fade-in
				// overloads force 0 instead.
				Tools.setOpacityAll (this.gameObject.transform, 1.0f);
				Fade fadeOut = this.gameObject.GetComponent<Fade> ();
				fadeOut.fade (this.gameObject.transform, time, KFadeType.kfadeOut);
				getHandeler ().runAction (fadeOut);
		}

		public void animationFadeIn (float time)
		{
				Tools.setOpacityAll (this.gameObject.transform, 0.0f);
				Fade fadeIn = this.gameObject.GetComponent<Fade> ();
				fadeIn.fade (this.gameObject.transform, time, KFadeType.kfadeIn);
				getHandeler ().runAction (fadeIn);
		}

		public void animationFadeOut (Transform t, float time)
		{
				// Opacity is reset on this object's own hierarchy, while the fade itself runs on
				// t.
				Tools.setOpacityAll (this.gameObject.transform, 1.0f);
				Fade fadeOut = this.gameObject.GetComponent<Fade> ();
				fadeOut.fade (t, time, KFadeType.kfadeOut);
				getHandeler ().runAction (fadeOut);
		}
	
		public	void animationFadeIn (Transform t, float time)
		{
				Tools.setOpacityAll (this.gameObject.transform, 0.0f);
				Fade fadeIn = this.gameObject.GetComponent<Fade> ();
				fadeIn.fade (t, time, KFadeType.kfadeIn);
				getHandeler ().runAction (fadeIn);
		}

		public virtual void complete (string ani)
		{
		}
}
