/*
 * Drives the fail screen. An interstitial shows on start; restart or home plays the click sound,
 * resets time scale and loads a scene asynchronously while a slider tracks progress. Home also
 * shows another ad and hides the banner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameFailScript : MonoBehaviour {

	public GameObject loading;

	public Slider slider;

	void Start(){

		AdsController.instance.ShowIntertestial ();
	}

	public void RestartButtonClicked(){

		AdsController.instance.ShowIntertestial ();

		// Time scale is global and persists into the loaded scene, so it is reset first.
		Time.timeScale = 1;
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		StartCoroutine (LoadRestart ());
	}

	IEnumerator LoadRestart(){

		// Reloads the current scene by its build index.
		AsyncOperation operation = SceneManager.LoadSceneAsync (Application.loadedLevel);

		loading.SetActive (true);
		while (!operation.isDone) {

			// The slider mirrors load progress each frame until the operation reports done.
			slider.value = operation.progress;

			yield return null;
		}
	}

	public void HomeButtonClicked(){

		UnityAdsHelper.instance.ShowAd();
		AdmobScript.instance.HideBannerView ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		Time.timeScale = 1;
		StartCoroutine (LoadMainMenu ());
	}

	IEnumerator LoadMainMenu(){
		
		AsyncOperation operation = SceneManager.LoadSceneAsync ("MainMenu");

		loading.SetActive (true);
		while (!operation.isDone) {

			slider.value = operation.progress;

			yield return null;
		}
	}
}
