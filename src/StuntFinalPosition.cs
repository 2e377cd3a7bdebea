/*
 * Ends a stunt run when a collider tagged stuntfinalposition enters this trigger, then shows the
 * completion ad one second later.
 */
using System;
using UnityEngine;
using EVP;

public class StuntFinalPosition : MonoBehaviour
{
	public static bool isOver = false;
	public GameObject completeText;

	void Start()
	{
		isOver = false;		
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("stuntfinalposition")) 
		{
			// The static isOver flag, cleared in Start, makes the finish steps run only once until
			// Start runs again.
			if (!isOver) 
			{
				Camera.main.GetComponent<VehicleCameraController> ().target = null;
				FindObjectOfType<GameplayScript>().HideGameButtons();
				isOver = true;
				completeText.SetActive (true);
				FindObjectOfType<VehicleStandardInput>().SetSteerInput(-1.0f);
				GameObject.Find("stuntfailshow").GetComponent<BoxCollider>().enabled=false;
				Invoke ("GameComplete", 1.0f);
			}
		}
	}

	public void GameComplete()
	{
		FindObjectOfType<GameplayScript>().ShowAdGameComplete();
	}
}
