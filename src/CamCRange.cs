using UnityEngine;

public class CamCRange : MonoBehaviour {

	public GameObject CamC;

	// Use this for initialization
	void Start () {
		// Matches the spawned camera's "(Clone)" name; if it is absent at Start, both trigger
		// handlers throw.
		CamC = GameObject.Find ("MainCamC(Clone)");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs every physics step while inside the zone, so running is kept off there.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(other.gameObject.tag == "CamLow")
		{
			CamC.GetComponent<ARPGcameraC>().distance=1.2f;
			CamC.GetComponent<ARPGcameraC>().maxDistance=2.0f;
			CamC.GetComponent<ARPGcameraC>().minDistance=1.0f;
			transform.GetComponent<PlayerAnimationC>().isRunning=false;
		}
	}

	//On leaving the low zone, the camera goes back to its normal distance
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "CamLow")
		{
			CamC.GetComponent<ARPGcameraC>().distance=3.2f;
			CamC.GetComponent<ARPGcameraC>().maxDistance=4.0f;
			CamC.GetComponent<ARPGcameraC>().minDistance=3.0f;
		}
	}
}
