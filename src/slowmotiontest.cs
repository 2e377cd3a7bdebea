using UnityEngine;

public class slowmotiontest : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Each frame, a time scale of exactly 1 is forced to half speed.
		if (Time.timeScale == 1) 
		{
			Time.timeScale = 0.5f;
		}
	}
}
