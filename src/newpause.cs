/*
 * Drives the pause menu buttons: pause freezes game time and resume restores it, while restart and
 * menu show an ad and load a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class newpause : MonoBehaviour {
	public GameObject pausedialoug;
	public GameObject loadingimg;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	public void pausebtn()
	{
		UnityAdsHelper.instance.ShowAd();
		pausedialoug.SetActive (true);
		Time.timeScale = 0;
	}

	public void resumebtn()
	{
		pausedialoug.SetActive (false);
		Time.timeScale = 1;
	}

	public void Restartbtn()
	{
		AdmobScript.instance.ShowInterstital();
		loadingimg.SetActive (true);
		// Restart can be pressed while paused, and the zero time scale would otherwise carry into
		// the reloaded scene.
		Time.timeScale = 1;

		SceneManager.LoadScene (Application.loadedLevel);
	}
	public void menu()
	{
		UnityAdsHelper.instance.ShowAd();
		loadingimg.SetActive (true);
		Application.LoadLevel ("MainMenu");
	}
}
