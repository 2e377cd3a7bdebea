using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

	private GameObject LevelParent;
	public Text LevelText;

	// Use this for initialization
	void Start () {
	
		// The saved level defaults to 1 when nothing is stored.
		LevelParent = GameObject.Find ("Levels");
		int currentLevel=PlayerPrefs.GetInt("CurrentLevel",1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
