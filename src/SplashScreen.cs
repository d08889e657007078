using UnityEngine;

public class SplashScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Tells the main menu the splash has been shown.
		GlavniMeni.bSplash = true;
	}
}
