/*
 * Handles the level selection screen: it resets time scale, and its buttons play a click sound
 * before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;

		int totalLevels=PlayerPrefs.GetInt ("totalLevels", 1);
	}

	public void LevelButtonClicked(int level){
		
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		
		// Stores level+1, so a button passing index 0 saves level 1.
		PlayerPrefs.SetInt ("CurrentLevel", level+1);
		GameObject.Find("Loading").GetComponent<Image>().enabled=true;
		Application.LoadLevel ("Environment Selection");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu");
		
	}
}
