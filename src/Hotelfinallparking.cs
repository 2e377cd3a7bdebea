using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parking check: the fill image grows while a tagged car stays in the trigger, and a full fill
/// ends the level.
/// </summary>
public class Hotelfinallparking : MonoBehaviour {
   
   public Image parkingimage;

   private bool Isfinalparking;
	private bool Iscomplete;

   public GameObject car1;
   public GameObject car2;
   public GameObject car3;
   public GameObject car4;
	public GameObject car1com;
	public GameObject car2com;
	public GameObject car3com;
	public GameObject car4com;
	// Use this for initialization
	void Start () {
		
	}
	void Update()
	{
		if (parkingimage.fillAmount < 1 && Isfinalparking)
		{

			// Fills at one unit per second, so the car must stay inside about one second from
			// empty.
			parkingimage.fillAmount += Time.deltaTime;
		}

		// fillAmount is clamped to 1, so the fill rests at exactly 1 once full.
		if (parkingimage.fillAmount == 1 && Isfinalparking)
		{

			// Defaults to bus 1 when no selection is saved; values outside 1 to 4 freeze no car.
			int selectedCar = PlayerPrefs.GetInt("SelectedBus", 1);
			if (selectedCar == 1)
			{
				car1.GetComponent<Rigidbody>().isKinematic = true;
					// Turns the matching object half a degree per frame, repeating every frame
					// while the fill stays full.
					car1com.transform.eulerAngles = new Vector3(car1com.transform.eulerAngles.x, car1com.transform.eulerAngles.y + .5f, car1com.transform.eulerAngles.z);
			}
			else if (selectedCar == 2)
			{
				car2.GetComponent<Rigidbody>().isKinematic = true;
				car2com.transform.eulerAngles = new Vector3(car2com.transform.eulerAngles.x, car2com.transform.eulerAngles.y + .5f, car2com.transform.eulerAngles.z);
			}
			else if (selectedCar == 3)
			{
				car3.GetComponent<Rigidbody>().isKinematic = true;
				car3com.transform.eulerAngles = new Vector3(car3com.transform.eulerAngles.x, car3com.transform.eulerAngles.y + .5f, car3com.transform.eulerAngles.z);
			}
			else if (selectedCar == 4)
			{
				car4.GetComponent<Rigidbody>().isKinematic = true;
				car4com.transform.eulerAngles = new Vector3(car4com.transform.eulerAngles.x, car4com.transform.eulerAngles.y + .5f, car4com.transform.eulerAngles.z);
			}

			FindObjectOfType<GameplayScript>().HideGameButtons();
			FindObjectOfType<EVP.VehicleCameraController>().smoothFollowSettings.followVelocity = false;

			// Hiding the image and path does not clear the flag, so this block keeps running until
			// exit.
			parkingimage.enabled = false;
			gameObject.transform.Find("parking path").gameObject.SetActive(false);
			// Scheduled once, on the first frame the fill is full.
			if (!Iscomplete) Invoke("ShowgameComplete", 6f);
			Iscomplete = true;
		}


	}
	void OnTriggerEnter(Collider other)
	{
		// Tests the first collider on the entering object or its children, which need not be the
		// entering collider itself.
		if (other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar")) {

			parkingimage.enabled = true;

			Isfinalparking = true;



		}
	}



	void OnTriggerExit(Collider other)
	{
		// Only the tagged car leaving resets progress.
		if (!other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar")) return;
		Isfinalparking = false;
		parkingimage.fillAmount = 0;
		parkingimage.enabled = false;
	}

	public void ShowgameComplete()
	{
		FindObjectOfType<GameplayScript>().ShowGameComplete();
	}
}
