using UnityEngine;

public class petRun : MonoBehaviour {

	private Audio audioC;

	// Use this for initialization
	void Start () {
		if(GameObject.Find("AUDIO") != null) {
			audioC = GameObject.Find("AUDIO").transform.GetComponent<Audio>();
		}
	}

	/// <summary>
	/// Meant to be called with leg 1 or 2 for each foot step; other values play nothing.
	/// </summary>
	public void PlaySound(int leg) {
		if(audioC != null) {
			if(leg == 1) {
				audioC.PlayRun1();
			}
			if(leg == 2) {
				audioC.PlayRun2();
			}
		}
	}
}
