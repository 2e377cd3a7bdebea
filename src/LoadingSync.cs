/*
 * Plays the splash sound, then after a delay starts loading the main menu asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingSync : MonoBehaviour {


	// Use this for initialization
	public void Start () {

		GameObject.Find ("SplashSound").GetComponent<AudioSource> ().Play ();
		StartCoroutine(LoadingAsync());
	}

	IEnumerator LoadingAsync(){

		// This wait uses scaled time, so a time scale of 0 would stall it.
		yield return new WaitForSeconds(4.5f);
		SceneManager.LoadSceneAsync ("MainMenu");
	}

}
