using UnityEngine;

/// <summary>
/// Level end: hides the in-game buttons once the level is won and shows the level-complete panel.
/// </summary>
public class GameplayScript : MonoBehaviour {

	public GameObject gameButtons;
	public GameObject levelComplete;

	public void HideGameButtons(){

		gameButtons.SetActive (false);
	}

	public void ShowGameComplete(){

		levelComplete.SetActive (true);
	}

	public void ShowAdGameComplete(){

		AdsController.instance.ShowIntertestial ();
		ShowGameComplete ();
	}
}
