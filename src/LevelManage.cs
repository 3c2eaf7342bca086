/*
 * Publishes itself as ins on Awake and, while stopTimer is false, takes each frame's delta off
 * levelTime, calling LevelFail once it reaches zero.
 */
using UnityEngine;

public class LevelManage : MonoBehaviour {

	public static LevelManage ins;
	public GameObject instructionCanvas;
	public bool stopTimer = true;
	public float levelTime = 120;

	void Awake () {
		ins = this;
	}

	void Update () {
		if (!stopTimer) {
			levelTime -= Time.deltaTime;
			if (levelTime <= 0) {
				GameLevels.ins.LevelFail (true);
			}
		}
	}
}
