/*
 * Each test starts from a fresh splash scene, because the constructor resets the time scale and
 * calls Program.Start. Run feeds commands to Program.Command and returns everything printed while
 * they ran. The tests then assert on those printed lines and on the state of the scene's objects.
 * Player prefs, Time.time and the frame count are static and are not reset, so they carry over
 * from one test to the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using EVP;
using Xunit;

// The engine stand-in's state is static, so every job's test stays in this one class.
public class GameTests {

	/// <summary>
	/// The time scale is reset here because some tests leave it changed: the stunt scene halves it,
	/// and the fail-panel test sets it to 0.
	/// </summary>
	public GameTests () {
		Time.timeScale = 1;
		Program.Start ();
	}

	static string Run (params string[] commands) {
		StringWriter output = new StringWriter ();
		// A new writer for each call means the result holds only the output of these commands,
		// including Debug.Log lines.
		System.Console.SetOut (output);
		foreach (string command in commands) Program.Command (command);
		return output.ToString ();
	}

	static string[] Lines (string output, string part) {
		return output.Split ('\n').Where (line => line.Contains (part)).ToArray ();
	}

	static bool Kinematic (string car) {
		// GameObject.Find returns only active objects, so this throws if the car is inactive or
		// missing.
		return GameObject.Find (car).GetComponent<Rigidbody> ().isKinematic;
	}

	[Fact]
	public void SplashPlaysItsSoundAndLoadsTheMainMenuAfterFourAndAHalfSeconds () {
		// "wait 4.4" runs 264 frames of 1/60 s, just short of 4.5 s, and the following 0.2 s (12
		// frames) crosses that mark.
		string before = Run ("wait 4.4");
		Assert.Contains ("sound SplashSound", before);
		Assert.DoesNotContain ("MainMenu", before);
		Assert.Contains ("scene MainMenu loaded", Run ("wait 0.2"));
	}

	[Fact]
	public void MainMenuShowsOneImageAtATimeTheNextEverySixSeconds () {
		// Scene building prints nothing, so the images hidden when Make creates them do not show
		// up, and 5.9 s is before the first change.
		Assert.Equal (new[] { "image 1 shown" }, Lines (Run ("load MainMenu", "wait 5.9"), "image"));
		// Another 18.2 s brings the time to 24.1 s and passes the changes at 12, 18 and 24 s,
		// ending back at image 1.
		Assert.Equal (new[] { "image 1 hidden", "image 2 shown", "image 2 hidden", "image 3 shown",
			"image 3 hidden", "image 4 shown", "image 4 hidden", "image 1 shown" }, Lines (Run ("wait 18.2"), "image"));
	}

	[Fact]
	public void ShowroomBusTurnsItsSpeedInDegreesEachFrame () {
		// 0.05 s rounds to 3 frames, so a speed of 1 per frame gives a y angle of 3.
		Assert.Contains ("showroom bus (0, 3, 0)", Run ("load MainMenu", "wait 0.05", "look showroom bus"));
	}

	[Fact]
	public void LevelSelectionSavesTheLevelAndLoadsTheEnvironmentsOrGoesBack () {
		string output = Run ("load Level Selection", "wait 0.1", "click LevelButtonClicked 2");
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel", 0));
		Assert.Contains ("sound buttonclick\nLoading Image on\nscene Environment Selection loaded", output);
		Assert.Contains ("scene MainMenu loaded", Run ("load Level Selection", "click BackButtonClicked"));
	}

	[Fact]
	public void ParkingTheSelectedBusForASecondCompletesTheLevel () {
		Run ("pref SelectedBus 3", "load Parking", "enter road", "wait 1.5");
		Assert.False (Kinematic ("car3"));
		Assert.False (GameObject.Find ("parking image").GetComponent<Image> ().enabled);

		// Sitcar is held for 0.5 s and then 0.6 s with an exit in between, so the car never stays
		// inside for a full second.
		Run ("exit", "enter sitcar", "wait 0.5", "exit", "enter sitcar", "wait 0.6");
		Assert.False (Kinematic ("car3"));

		// This adds 0.5 s to the 0.6 s already spent in the current stay, which passes one second.
		string parked = Run ("wait 0.5");
		Assert.True (Kinematic ("car3"));
		Assert.False (Kinematic ("car1") || Kinematic ("car2") || Kinematic ("car4"));
		Assert.True (GameObject.Find ("car3com").transform.eulerAngles.y > 0);
		Assert.Contains ("game buttons hidden\nparking image Image off\nparking path hidden", parked);
		Assert.False (Object.FindObjectOfType<VehicleCameraController> ().smoothFollowSettings.followVelocity);
		// Between them, these two waits place the panel between 5.5 and 6.1 s after parking.
		Assert.DoesNotContain ("complete panel", Run ("wait 5.5"));
		Assert.Contains ("complete panel shown", Run ("wait 0.6"));
		// Hiding the panel by hand and then waiting checks that it is not shown a second time.
		GameObject.Find ("complete panel").SetActive (false);
		Assert.DoesNotContain ("complete panel", Run ("wait 1"));
	}

	[Fact]
	public void StuntFinishEndsTheLevelOnceAndShowsTheCompletePanelAfterAGameSecond () {
		// The short wait lets each script's Start run before the trigger arrives.
		string finish = Run ("load Stunt", "wait 0.1", "enter stuntfinalposition");
		Assert.Contains ("game buttons hidden\ncomplete text shown\nstunt bus steer -1\nstuntfailshow BoxCollider off", finish);
		Assert.Null (Camera.main.GetComponent<VehicleCameraController> ().target);
		Assert.DoesNotContain ("complete panel", Run ("wait 1.9"));
		// The stunt scene halves the time scale after one frame, so about 2 s of waiting is one
		// second of game time.
		Assert.Contains ("ad: interstitial\ncomplete panel shown", Run ("wait 0.2"));
		string again = Run ("enter stuntfinalposition", "wait 2.5");
		Assert.DoesNotContain ("steer", again);
		Assert.DoesNotContain ("ad:", again);
	}

	[Fact]
	public void FailPanelRestartsTheLevelWhileItsSliderFollowsTheLoadOrGoesHome () {
		Run ("load Parking", "activate fail panel", "wait 0.1");
		Slider slider = Object.FindObjectOfType<GameFailScript> ().slider;
		Time.timeScale = 0;
		// 0.04 s is 2.4 frames, which rounds to 2, and the stub's async load adds .25 per frame,
		// so the slider reads .5. The load completes on the fourth frame, during the next 0.04 s.
		string loading = Run ("click RestartButtonClicked", "wait 0.04");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (.5f, slider.value);
		Assert.Contains ("fail loading shown", loading);
		Assert.DoesNotContain ("scene Parking loaded", loading);
		Assert.Contains ("scene Parking loaded", Run ("wait 0.04"));
		Assert.Contains ("scene MainMenu loaded", Run ("activate fail panel", "click HomeButtonClicked", "wait 0.1"));
	}

	[Fact]
	public void PauseStopsTimeUntilResumedAndLeavesForTheMenu () {
		// Sitcar is entered while paused, so the parking fill must still read 0.
		Run ("load Parking", "click pausebtn", "enter sitcar", "wait 2");
		Assert.NotNull (GameObject.Find ("pause dialog"));
		Assert.Equal (0, Object.FindObjectOfType<Hotelfinallparking> ().parkingimage.fillAmount);
		Run ("click resumebtn", "wait 0.5");
		Assert.True (Object.FindObjectOfType<Hotelfinallparking> ().parkingimage.fillAmount > 0);
		Assert.Contains ("scene MainMenu loaded", Run ("click menu"));
		// After Restartbtn, 8 s inside sitcar is enough for the level to finish.
		Assert.Contains ("complete panel shown", Run ("load Parking", "click pausebtn", "click Restartbtn", "enter sitcar", "wait 8"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PoliceLightsFlashBlueTwiceThenRedTwiceOverAndOver () {
		string[] on = Lines (Run ("load Stunt", "wait 4"), " on").Take (5).ToArray ();
		Assert.Equal (new[] { "blue light LensFlare on", "blue light LensFlare on", "red light LensFlare on",
			"red light LensFlare on", "blue light LensFlare on" }, on);
	}

	[Fact]
	public void SlowMotionHalvesTheTimeScaleAfterAFrame () {
		Run ("load Stunt", "wait 0.02");
		Assert.Equal (.5f, Time.timeScale);
	}

	[Fact]
	public void MultiKeyDictionaryAddsAMissingFirstKeyOnlyWhenItIsRead () {
		MultiKeyDictionary<string, int, string> levels = new MultiKeyDictionary<string, int, string> ();
		Assert.False (levels.ContainsKey ("parking", 1));
		Assert.Empty (levels);
		// Reading a first key that is missing adds an empty entry for it, so the count goes from
		// zero to one.
		Assert.Empty (levels["parking"]);
		Assert.Single (levels);
		levels["parking"][1] = "hotel";
		Assert.True (levels.ContainsKey ("parking", 1));
	}
}
