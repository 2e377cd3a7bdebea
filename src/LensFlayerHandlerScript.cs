/*
 * Blinks two lens flares in turn without end. Each one flashes twice at 0.1 s intervals and then
 * pauses 0.2 s, so one blue-red cycle lasts 1 s.
 */
using UnityEngine;
using System.Collections;

public class LensFlayerHandlerScript : MonoBehaviour {
	public LensFlare car1BL;
	public LensFlare car1RL;
	// Use this for initialization
	void Start () {
		StartCoroutine (blueLight());
	}
	
	// Update is called once per frame
	void Update () {
	}

	IEnumerator blueLight(){
		car1BL.enabled = true;
		yield return new WaitForSeconds (.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (.1f);
		car1BL.enabled = true;
		yield return new WaitForSeconds (.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (.2f);
		// Each coroutine starts the other as its last step, so only one runs at a time and the
		// cycle repeats.
		StartCoroutine (redLight());
	}
	 
	IEnumerator redLight(){
		car1RL.enabled = true;
		yield return new WaitForSeconds (.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (.1f);
		car1RL.enabled = true;
		yield return new WaitForSeconds (.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (.2f);
		StartCoroutine (blueLight());
	}
}
