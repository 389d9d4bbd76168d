/*
 * Action that changes the alpha of each material on the target renderer every frame once _start is
 * set, switching materials to a transparent shader while fading. The fade setup methods only store
 * target, duration and direction and clear _isEnd, and ActionHandler.runAction then starts the
 * action.
 */
using UnityEngine;

public class Fade : Action {
	
			private string customShader = "Transparent/Diffuse";
		private string customNormalShader = "Transparent/VertexLitwithZ";
		private KFadeType _fType = KFadeType.kfadeIn;

		private float _orgDt;

		Fade ()
		{
				
		}

		public void fade (Transform r, float dt, KFadeType kft)
		{
				_duration = dt;
				_target = r;
				_fType = kft;
				_isEnd = false;
		}

		public void fadeIn (Transform r, float dt)
		{
				_duration = dt;
				_target = r;
				_fType = KFadeType.kfadeIn;
				_isEnd = false;
		}

		public void fadeOut (Transform r, float dt)
		{
				_duration = dt;
				_target = r;
				_fType = KFadeType.kfadeOut;
				_isEnd = false;
		}

		public void fadeInOut (Transform r, float dt, KFadeType kft)
		{
				_duration = dt;
				_target = r;
				// The kft argument is not used here; the direction is always in and then out.
				_fType = KFadeType.kfadeInOut;
				_isEnd = false;
		}

		public override void startWithTarget ()
		{
				
				if (_start && !_isEnd) {
						// Alpha moves by Time.deltaTime/_duration each frame, so a full 0-to-1
						// change takes _duration seconds; with _duration 2 at 60 fps that is about
						// 0.0083 per frame.
						Material[] ma = _target.renderer.materials;
						foreach (Material ms in ma) {
								changeTransparentShader (ms);
								Color color = ms.color;
				
								if (_fType == KFadeType.kfadeIn) {
										color.a += Time.deltaTime / _duration;
										if (color.a >= 1.0f) {
												_isEnd = true;
												// Only a finished fade-in restores
												// customNormalShader; a fade-out leaves the
												// transparent shader in place.
												changeOrignalShader (ms);
										}
								} else if (_fType == KFadeType.kfadeOut) {
										color.a -= Time.deltaTime / _duration;
										if (color.a <= 0.0f) {
												_isEnd = true;
										}
								} else if (_fType == KFadeType.kfadeInOut) {
										color.a += Time.deltaTime / _duration;
										if (color.a >= 1.0f) {
												// In-out turns into a plain fade-out on reaching
												// full alpha, then ends at 0.
												_fType = KFadeType.kfadeOut;
										}
								}

								ms.color = color;
						}
						// The edited array is assigned back so the renderer gets the new colours
						// and shaders.
						_target.renderer.materials = ma;
				}
		}

		void changeOrignalShader (Material ms)
		{
				Shader matShader = Shader.Find (customNormalShader);
				ms.shader = matShader;
		}

		void changeTransparentShader (Material ms)
		{
				Shader matShader = Shader.Find (customShader);
				ms.shader = matShader;
		}

		public void setCustomFadeShader (string str)
		{
				customShader = str;
		}

		public void setCustomNormalShader (string str)
		{
				customNormalShader = str;
		}
			
}
