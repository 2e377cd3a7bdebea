using UnityEngine;

public class carrotation : MonoBehaviour {

	public float movingspeed;
	
	// Update is called once per frame
	void Update ()
	{
		// Turns movingspeed degrees each frame, so spin rate follows frame rate.
		transform.Rotate (0,movingspeed,0);
	}
}
