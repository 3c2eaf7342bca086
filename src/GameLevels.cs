/*
 * Runs one gameplay scene. Awake reads the level index from the MadLevel arguments, and Start uses
 * it to switch on that entry of Levels, so Awake must come first. The button handlers show or hide
 * the pause, success and fail canvases, and they change player control, CFPP and the LevelManage
 * timer together. LevelUp adds 350 to the saved total score. wait_SuccFun then shows the success
 * canvas and marks the level completed, and WaitForAnimation loads the following level 2.2 seconds
 * later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using MadLevelManager;

public class GameLevels : MonoBehaviour {
 
	/// <summary>
	/// Set by the first instance to reach Start; later instances leave it as it is. Other scripts
	/// such as JhonController reach this scene through it.
	/// </summary>
	public static GameLevels ins;
	public GameObject canvasSuccess;
	public GameObject canvasFail;
	public GameObject canvasPause;
	public GameObject PlayerC;
	public int TotalScore;
	public Text _totalScore;
	public Text _failScore;
	public GameObject CFPP;
	public GameObject [] Levels;
	public int IndexC;
	private bool completed;
	public AudioClip SoundClick;
	public AudioClip WinSound;
	public AudioClip FailSound;
	public GameObject insImage;

	void Awake(){
		// int.Parse throws if the arguments are not an integer; for example "2" makes Start
		// activate Levels[2].
		IndexC = int.Parse (MadLevel.arguments);
	}

	void Start () {
		if (ins == null) {
			ins = this;
		}
		// Gives 0 when the key has never been saved.
		TotalScore = PlayerPrefs.GetInt("TotalScore");
		Levels [IndexC].SetActive (true);
		StartCoroutine (FacebookAd());
	}

	IEnumerator FacebookAd(){
		// Shows interstitial slot 0 once, 50 seconds after the scene starts.
		yield return new WaitForSeconds (50);
		ConsoliAds.Instance.ShowInterstitial (0);
	}

	void PlaySound(){
		AudioSource.PlayClipAtPoint (SoundClick, Camera.main.transform.position);
	}
	
	public void OK(){
		// Closes the instructions, starts the timer and hands control to the player.
		LevelManage.ins.stopTimer = false;
		LevelManage.ins.instructionCanvas.SetActive (false);
		PlayerC.GetComponent<CharacterMotorC> ().canControl = true;
		CFPP.SetActive (true);
		PlaySound ();
		ConsoliAds.Instance.ShowInterstitial (1);
	}

	void Update()
	{
		
	}


	IEnumerator wait_SuccFun(){
		// The timer stops at once, but control, sound and the success canvas wait 3 seconds.
		LevelManage.ins.stopTimer = true;
		yield return new WaitForSeconds (3);
		PlayerC.GetComponent<CharacterMotorC> ().canControl = false;
		AudioSource.PlayClipAtPoint (WinSound, Camera.main.transform.position);
		CFPP.SetActive (false);
		canvasSuccess.SetActive (true);
		MarkLevelCompleted ();
	}

	public void LevelUp(bool completed){
		
		if (completed) {
			// The new total is saved before it is read back; a saved 700 becomes 1050 and shows as
			// "1050 $".
			PlayerPrefs.SetInt ("TotalScore", (TotalScore + 350));
			TotalScore = PlayerPrefs.GetInt ("TotalScore");
			_totalScore.text = TotalScore + " $";
			StartCoroutine ("wait_SuccFun");
			if (insImage.activeInHierarchy) {
				insImage.GetComponent<Image> ().enabled = false;
			}
			completed = false;
		}
	}

	public void LevelFail(bool retry){
		if (retry) {
			LevelManage.ins.stopTimer = true;
			AudioSource.PlayClipAtPoint (FailSound, Camera.main.transform.position);
			// A failure adds nothing and only shows the saved total.
			TotalScore = PlayerPrefs.GetInt("TotalScore");
			_failScore.text = TotalScore + " $";
			canvasFail.SetActive (true);
			if (insImage.activeInHierarchy) {
				insImage.GetComponent<Image> ().enabled = false;
			}
			if (PlayerC.activeInHierarchy) {
				StartCoroutine ("wait_FailFun");
			}
			retry = false;
		}
	}

	IEnumerator wait_FailFun(){
		if (PlayerC.activeInHierarchy) {
			PlayerC.GetComponent<CharacterMotorC> ().canControl = false;
		}
			yield return new WaitForSeconds (1f);

		}
	
	public void Pause(){
		PlaySound ();
		// Requiring canControl keeps Pause from acting while control is already off, such as
		// during the success delay; Resume makes the opposite check.
		if (PlayerC.activeInHierarchy && PlayerC.GetComponent<CharacterMotorC> ().canControl) {
			PlayerC.GetComponent<CharacterMotorC> ().canControl = false;
			canvasPause.SetActive (true);
			CFPP.SetActive (false);
			LevelManage.ins.stopTimer = true;
		}
	}

	public void Resume(){
		PlaySound ();
		if (PlayerC.activeInHierarchy && !PlayerC.GetComponent<CharacterMotorC> ().canControl) {
			PlayerC.GetComponent<CharacterMotorC> ().canControl = true;
			canvasPause.SetActive (false);
			CFPP.SetActive (true);
			LevelManage.ins.stopTimer = false;
		}
	}

	public void Home(){
		PlaySound ();
		Application.LoadLevel ("MainMenu");
	}

	public void Next(){
		ConsoliAds.Instance.ShowInterstitial (2);
		PlaySound ();
		Application.LoadLevel ("LevelSelection");
	}

	public void Restart(){
		ConsoliAds.Instance.ShowInterstitial (3);
		PlaySound ();
		// Reloading the current scene resets all scene state, but the score stays in PlayerPrefs.
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Rate(){
		PlaySound ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.virtual.pet.dog");
	}


	void MarkLevelCompleted () {

		// Records the level as completed in the MadLevel profile before the next level loads.
		MadLevelProfile.SetCompleted (MadLevel.currentLevelName, true);
		completed = true;
		StartCoroutine (WaitForAnimation ());
	}

	IEnumerator WaitForAnimation () {

		yield return new WaitForSeconds (2.2f);

		// load next level
		if (completed) {
			// An extension that can continue comes first; otherwise the next Level entry in the
			// group loads; if there is neither, the scene stays on the success canvas.
			if (MadLevel.hasExtension && MadLevel.CanContinue ()) {
				MadLevel.Continue ();
			} else if (MadLevel.HasNextInGroup (MadLevel.Type.Level)) {
				MadLevel.LoadNextInGroup (MadLevel.Type.Level);
			}
		}
	}
		
}
