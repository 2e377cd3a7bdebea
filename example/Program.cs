// Plays the engine's part for the game's scripts: builds each scene's objects, runs frames and
// takes a player's commands, one a line on standard input (see README).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using EVP;

public static class Program {

	/// <summary>
	/// Maps names to the objects of the current scene. Each scene build clears it, and Make with a
	/// repeated name keeps only the last object, so commands reach only that one.
	/// </summary>
	static Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
	/// <summary>
	/// The collider created by the latest enter command; exit sends this same one, and before any
	/// enter it sends null.
	/// </summary>
	static Collider entered;

	/// <summary>
	/// Scene 0 must be loaded before any command runs. The loop ends at the end of input.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) Command (line);
	}

	// Gives the engine the scenes in build order and loads the first.
	public static void Start () {
		// Clearing first lets Start be called again, as each test does, without appending
		// duplicate scenes, so indices stay 0 to 5 in build order.
		SceneManager.scenes.Clear ();
		Scene ("Splash", Splash);
		Scene ("MainMenu", MainMenu);
		Scene ("Level Selection", LevelSelection);
		// The empty builder keeps the later scenes at their indices; loading this scene gives an
		// empty scene.
		Scene ("Environment Selection", () => {});
		Scene ("Parking", Parking);
		Scene ("Stunt", Stunt);
		SceneManager.LoadScene (0);
	}

	static void Scene (string name, Action build) {
		// The wrapper clears the name map first, so names from the previous scene cannot be
		// reached.
		SceneManager.scenes.Add (new KeyValuePair<string, Action> (name, () => { objects.Clear (); build (); }));
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive (active);
		return objects[name] = go;
	}

	static void Splash () {
		Make ("SplashSound").AddComponent<AudioSource> ();
		Make ("splash").AddComponent<LoadingSync> ();
	}

	static void MainMenu () {
		MainMenuAnimationScript menu = Make ("menu").AddComponent<MainMenuAnimationScript> ();
		menu.img1 = Make ("image 1", null, false);
		menu.img2 = Make ("image 2", null, false);
		menu.img3 = Make ("image 3", null, false);
		menu.img4 = Make ("image 4", null, false);
		Make ("showroom bus").AddComponent<carrotation> ().movingspeed = 1;
	}

	static void LevelSelection () {
		Make ("buttonclick").AddComponent<AudioSource> ();
		// The image starts disabled so that turning it on is printed, since the enabled setter
		// prints only on a change.
		Make ("Loading").AddComponent<Image> ().enabled = false;
		Make ("level buttons").AddComponent<LevelSelectionScriptScroll> ();
	}

	static void Parking () {
		Make ("Levels").AddComponent<LevelManagerScript> ();
		Make ("buttonclick").AddComponent<AudioSource> ();
		Gameplay ();
		MainCamera ();
		Hotelfinallparking zone = Make ("parking zone").AddComponent<Hotelfinallparking> ();
		zone.parkingimage = Make ("parking image").AddComponent<Image> ();
		zone.parkingimage.fillAmount = 0;
		zone.parkingimage.enabled = false;
		Make ("parking path", zone.gameObject);
		// Reflection fills the public fields car1 to car4 and car1com to car4com by name. Each car
		// gets a Rigidbody whose isKinematic flag the tests read.
		for (int i = 1; i <= 4; i++) {
			typeof (Hotelfinallparking).GetField ("car" + i).SetValue (zone, Make ("car" + i));
			objects["car" + i].AddComponent<Rigidbody> ();
			typeof (Hotelfinallparking).GetField ("car" + i + "com").SetValue (zone, Make ("car" + i + "com"));
		}
		newpause pause = Make ("newpause").AddComponent<newpause> ();
		pause.pausedialoug = Make ("pause dialog", null, false);
		pause.loadingimg = Make ("pause loading", null, false);
		GameFailScript fail = Make ("fail panel", null, false).AddComponent<GameFailScript> ();
		fail.loading = Make ("fail loading", fail.gameObject, false);
		fail.slider = Make ("fail slider", fail.gameObject).AddComponent<Slider> ();
	}

	static void Stunt () {
		GameObject bus = Make ("stunt bus");
		bus.AddComponent<StuntFinalPosition> ().completeText = Make ("complete text", null, false);
		bus.AddComponent<VehicleStandardInput> ();
		Make ("stuntfailshow").AddComponent<BoxCollider> ();
		// MainCamera returns the camera's controller, so the bus can be set as its target in the
		// same step.
		MainCamera ().target = bus.transform;
		Gameplay ();
		LensFlayerHandlerScript police = Make ("police car").AddComponent<LensFlayerHandlerScript> ();
		police.car1BL = Make ("blue light").AddComponent<LensFlare> ();
		police.car1RL = Make ("red light").AddComponent<LensFlare> ();
		police.car1BL.enabled = police.car1RL.enabled = false;
		Make ("slow motion").AddComponent<slowmotiontest> ();
	}

	static void Gameplay () {
		GameplayScript gameplay = Make ("gameplay").AddComponent<GameplayScript> ();
		gameplay.gameButtons = Make ("game buttons");
		gameplay.levelComplete = Make ("complete panel", null, false);
	}

	static VehicleCameraController MainCamera () {
		GameObject camera = Make ("main camera");
		// This tag is what lets Camera.main find the camera.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera.AddComponent<VehicleCameraController> ();
	}

	// Runs one command of the player's; an unknown command or object is said, and play goes on.
	public static void Command (string line) {
		// Words are split on single spaces, and rest is everything after the first word, trimmed,
		// so names with spaces work. For example, "look showroom bus" gives the command look and
		// the name "showroom bus". An empty line falls through to unknown.
		string[] words = line.Trim ().Split (' ');
		string rest = line.Trim ().Substring (words[0].Length).Trim ();
		GameObject target;
		objects.TryGetValue (rest, out target);
		if (words[0] == "wait") {
			// The seconds become 1/60 s frames, rounded, so "wait 0.05" runs 3 frames. A value
			// that is not a number makes float.Parse throw.
			for (int frames = (int)Math.Round (float.Parse (rest) * 60); frames > 0; frames--) MonoBehaviour.RunFrame (1 / 60f);
		} else if (words[0] == "click") {
			// The first script on an active object that has a public method with this name is
			// invoked once. An optional third word is parsed as an int argument.
			foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()) {
				MethodInfo method = script.GetType ().GetMethod (words[1]);
				if (method == null) continue;
				method.Invoke (script, words.Length > 2 ? new object[] { int.Parse (words[2]) } : null);
				return;
			}
			Console.WriteLine ("nothing to click for " + words[1]);
		} else if (words[0] == "enter" || words[0] == "exit") {
			if (words[0] == "enter") {
				// The collider gets its own new object, tagged with the rest of the line; it is
				// not added to the name map.
				entered = new GameObject ("collider").AddComponent<Collider> ();
				entered.tag = rest;
			}
			// Every object has exactly one Transform, so each active object gets the message once.
			foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform> ())
				t.gameObject.SendMessage (words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", entered);
		} else if (words[0] == "pref") {
			PlayerPrefs.SetInt (words[1], int.Parse (words[2]));
		} else if (words[0] == "load" && SceneManager.scenes.Exists (scene => scene.Key == rest)) {
			Application.LoadLevel (rest);
		} else if (words[0] == "activate" && target != null) {
			target.SetActive (true);
		} else if (words[0] == "look" && target != null) {
			Console.WriteLine (rest + " " + target.transform.eulerAngles);
		} else {
			Console.WriteLine ("unknown: " + line);
		}
	}
}
