/*
 * Drives a scene built by Example.Load for "Level 2" through its buttons, trigger messages and
 * timed frames. It checks which canvases show, the score texts, the last ad asked for and which
 * level loads next. xUnit makes a new instance for each test, so each one loads its own scene. The
 * Up property folds what is visible into one string, so a single assertion can check it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using MadLevelManager;
using Xunit;

// One class, so no two tests share the scene at once
public class LevelTests {

	readonly GameLevels level;

	public LevelTests () {
		// The score is seeded before loading. The assertions expect the score texts to start from
		// it: 1350 after the full run and 1000 on failure.
		PlayerPrefs.SetInt ("TotalScore", 1000);
		level = Example.Load ("Level 2");
	}

	// What shows, whether the player moves and whether the timer runs
	string Up => string.Join (" ", new [] { LevelManage.ins.instructionCanvas, level.CFPP, level.canvasPause, level.canvasSuccess, level.canvasFail }.Where (g => g.activeInHierarchy).Select (g => g.name))
		+ (level.insImage.GetComponent<Image> ().enabled ? " Hint" : "") + (level.PlayerC.GetComponent<CharacterMotorC> ().canControl ? " moves" : "") + (LevelManage.ins.stopTimer ? "" : " timer");

	[Fact]
	public void PlayedThroughTheZoneWithAPause () {
		level.Pause ();
		Assert.Equal ((true, "Instructions Hint"), (level.Levels [1].activeInHierarchy, Up));
		level.OK ();
		level.Pause ();
		Assert.Equal ("Pause Hint", Up);
		level.Resume ();
		Assert.Equal ("CFPP Hint moves timer", Up);
		var cam = Camera.main.GetComponent<ARPGcameraC> ();
		var zone = GameObject.Find ("Zone").GetComponent<Collider> ();
		level.PlayerC.SendMessage ("OnTriggerStay", zone);
		// An exit by a collider other than the Zone's is expected to leave the lowered camera as
		// it is.
		level.PlayerC.SendMessage ("OnTriggerExit", level.PlayerC.AddComponent<Collider> ());
		Assert.Equal ((1.2f, 2.0f, false), (cam.distance, cam.maxDistance, level.PlayerC.GetComponent<PlayerAnimationC> ().isRunning));
		level.PlayerC.SendMessage ("OnTriggerExit", zone);
		// Leaving the Zone itself brings the camera back to the stub's 3.2 default.
		Assert.Equal (3.2f, cam.distance);
		var jhon = GameObject.Find ("Jhon").GetComponent<JhonController> ();
		jhon.GoBack = true;
		// This run is 17 frames, and the expected "1350 $" below is 350 above the seed.
		Example.Run (4.25f);
		Assert.Equal (("CFPP moves", "1350 $", "Walk", jhon.PointToMove.position), (Up, level._totalScore.text, jhon.anim.state, jhon.agent.destination));
		Example.Run (5.25f);
		Assert.Equal (("Success", 1, 1, "Level 3", "2"), (Up, PlayerPrefs.GetInt ("Level 2 completed"), ConsoliAds.Instance.last, MadLevel.currentLevelName, MadLevel.arguments));
	}

	[Fact]
	public void AdAndTimeOutAtFiftySeconds () {
		level.OK ();
		LevelManage.ins.levelTime = 50;
		// 199 frames take 49.75 s off, leaving 0.25 s, so the level is still running. The next
		// single frame brings the timer to zero and fails the level.
		Example.Run (49.75f);
		Assert.Equal (("CFPP Hint moves timer", 1), (Up, ConsoliAds.Instance.last));
		Example.Run (0.25f);
		Assert.Equal (("CFPP Fail", "1000 $", 0), (Up, level._failScore.text, ConsoliAds.Instance.last));
	}

	[Fact]
	public void MenuButtons () {
		level.Rate ();
		level.Home ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Example.Load ("Level 2").Next ();
		Assert.Equal (("LevelSelection", 2), (Application.loadedLevelName, ConsoliAds.Instance.last));
		Example.Load ("Level 2").Restart ();
		// Restart loads the Game scene, which marks the old GameLevels destroyed, so it now
		// compares equal to null.
		Assert.Equal (("Game", 3, true), (Application.loadedLevelName, ConsoliAds.Instance.last, GameLevels.ins == null));
		Assert.NotNull (Application.openedURL);
	}
}
