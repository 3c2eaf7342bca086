// The host's part: builds the level's scene in code, runs it and presses its buttons.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using MadLevelManager;

public static class Example {

	public static void Main (string [] args) {
		// Without an argument the run starts at "Level 1"; whatever name is given is looked up in
		// the table that Load fills.
		var level = Load (args.Length > 0 ? args [0] : "Level 1");
		// FindIndex gives -1 when no stage object is active.
		Console.WriteLine ("stage " + Array.FindIndex (level.Levels, s => s.activeInHierarchy) + " active");
		level.OK ();
		foreach (var message in new [] { "OnTriggerStay", "OnTriggerExit" }) {
			// SendMessage reaches every behaviour on the player that has a method of that name,
			// and passes each one the Zone's collider.
			level.PlayerC.SendMessage (message, GameObject.Find ("Zone").GetComponent<Collider> ());
			Console.WriteLine (message + ": camera at " + Camera.main.GetComponent<ARPGcameraC> ().distance);
		}
		GameObject.Find ("Jhon").GetComponent<JhonController> ().GoBack = true;
		// Run (7.25f) advances 29 frames of 0.25 s each.
		Run (7.25f);
		Console.WriteLine ("score " + level._totalScore.text + ", success screen up: " + level.canvasSuccess.activeInHierarchy);
		Run (2.5f);
		Console.WriteLine ("next: " + MadLevel.currentLevelName);
	}

	public static GameLevels Load (string name) {
		// The table must be set and the level loaded before anything is built, because loading
		// destroys every existing object. The third field of the matching entry becomes
		// MadLevel.arguments.
		MadLevel.levels = new () { ("Level 1", "Game", "0"), ("Level 2", "Game", "1"), ("Level 3", "Game", "2") };
		MadLevel.LoadLevelByName (name);
		var cam = new GameObject ("MainCamC(Clone)") { tag = "MainCamera" };
		cam.AddComponent<Camera> ();
		cam.AddComponent<ARPGcameraC> ();
		var player = new GameObject ("PlayerC");
		player.AddComponent<CharacterMotorC> ();
		player.AddComponent<PlayerAnimationC> ();
		player.AddComponent<CamCRange> ();
		new GameObject ("Zone") { tag = "CamLow" }.AddComponent<Collider> ();
		new GameObject ("LevelManage").AddComponent<LevelManage> ().instructionCanvas = new GameObject ("Instructions");
		// AddComponent runs Awake at once, before the fields below are set. Start still sees them,
		// because it runs only in the first frame of Run (0.25f).
		var level = new GameObject ("GameLevels").AddComponent<GameLevels> ();
		level.canvasSuccess = Hidden ("Success");
		level.canvasFail = Hidden ("Fail");
		level.canvasPause = Hidden ("Pause");
		level.PlayerC = player;
		level._totalScore = new GameObject ("Score").AddComponent<Text> ();
		level._failScore = new GameObject ("FailScore").AddComponent<Text> ();
		level.CFPP = Hidden ("CFPP");
		level.Levels = new [] { Hidden ("Stage 0"), Hidden ("Stage 1"), Hidden ("Stage 2") };
		level.SoundClick = new AudioClip { name = "click" };
		level.WinSound = new AudioClip { name = "win" };
		level.FailSound = new AudioClip { name = "fail" };
		level.insImage = new GameObject ("Hint").AddComponent<Image> ().gameObject;
		var jhon = new GameObject ("Jhon");
		jhon.AddComponent<NavMeshAgent> ();
		jhon.AddComponent<Animator> ();
		jhon.AddComponent<JhonController> ().PointToMove = new GameObject ("Point") { transform = { position = { z = 5 } } }.transform;
		Run (0.25f);
		return GameLevels.ins;
	}

	/// <summary>
	/// The initializer clears activeInHierarchy after the constructor has run, so Frame skips this
	/// object's behaviours until something shows it.
	/// </summary>
	static GameObject Hidden (string name) => new GameObject (name) { activeInHierarchy = false };

	/// <summary>
	/// Advances in fixed 0.25 s frames, ceil (seconds / 0.25) of them: 7.25 gives 29 and 0.25 gives
	/// one. A quarter is exact in binary, so adding it up does not drift.
	/// </summary>
	public static void Run (float seconds) {
		for (float t = 0; t < seconds; t += 0.25f)
			MonoBehaviour.Frame (0.25f);
	}
}
