/*
 * Shows four images one at a time, switching every 6 seconds and starting with img1.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour
{

	public GameObject img1,img2,img3,img4;
	int currentImg;

	void Start()
	{
		Time.timeScale = 1;
		currentImg = 1;
		InvokeRepeating("playAnimation", 0f, 6f);
	}

	void playAnimation()
	{
		// Hiding all first leaves exactly one image active after each call.
		HideAll();

		if (currentImg == 1)
		{
			img1.SetActive(true);
		}
		else if (currentImg == 2)
		{
			img2.SetActive(true);
					}
		else if (currentImg == 3)
		{
			img3.SetActive(true);

		}
		else if (currentImg == 4)
		{
			img4.SetActive(true);

		}

		// The index runs 1 to 4 and wraps, so the fifth call shows img1 again.
		currentImg++;

		if (currentImg > 4)
		{
			currentImg = 1;
		}

	}

	void HideAll()
	{
		img1.SetActive(false);
		img2.SetActive(false);
		img3.SetActive(false);
		img4.SetActive(false);
	}

	// Update is called once per frame
	void Update()
	{
	}
}
