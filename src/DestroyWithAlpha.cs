/*
 * Fades its object out on Awake and deactivates it after twice the fade duration. When the static
 * `Activate` is called, it reactivates the object, fades it back in and loads the named scene once
 * that fade ends. The static `instance` points at the most recently awoken component and is
 * cleared when that component is destroyed. `Activate` does nothing while no instance exists.
 */
using UnityEngine;

public class DestroyWithAlpha : MonoBehaviour {

		public float duration = 1f;

		private static DestroyWithAlpha instance;

		private string SCENE = string.Empty;

		void Awake () {
				instance = this;
				TweenAlpha.Set(gameObject,1.0f);
				TweenAlpha tween = TweenAlpha.Create (gameObject);
				tween.fromAlpha = 1.0f;
				tween.toAlpha = 0.0f;
				tween.duration = duration;
				
				tween.Play ();
				Invoke("Disable" , duration*2);

		}
		void Enable (string scene) {
				SCENE = scene;
				gameObject.SetActive(true);
				TweenAlpha tween = TweenAlpha.Create (gameObject);
				tween.fromAlpha = 0.0f;
				tween.toAlpha = 1.0f;
				tween.duration = duration;
				
				tween.Play ();
				Invoke("LoadLevel" , duration);
		}

		void LoadLevel () {		
				Application.LoadLevel (SCENE);
		}
		void Disable () {
				gameObject.SetActive(false);
		}

		void OnDestroy () {
				if (instance == this)
						instance = null;
		}
		

		public static void Activate (string scene) {
				if (instance != null)
						instance.Enable (scene);
		}	
}
