using UnityEngine;

/// <summary>
/// Counts finished rounds and paces interstitials across scenes.
/// </summary>
public class Ads : MonoBehaviour {

	public int Odigrano = 0;
	private int ReklamaNakonIgranja = 3;
	private static Ads instance;

	void Awake () {
		// A second copy, from a scene that is loaded again, removes itself and the count goes on.
		if (instance != null && instance != this) {
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public bool  PrikaziRekalmu() {

		Odigrano += 1;

		// With ReklamaNakonIgranja = 3, calls 1 and 2 return false and call 3 returns true and
		// resets the count to 0.
		if (Odigrano >= ReklamaNakonIgranja) {
		
			Odigrano = 0;

			Debug.Log("REKLAMA");

			// The scene load is triggered here immediately, the same way a closed ad would trigger
			// it.
			HandleInterstitialClosed();
			return true;
		}

		return false;
	}

	public void HandleInterstitialFailedToLoad() {
		// Both handlers ask the main camera to load the next scene; nothing fails if no receiver
		// exists.
		Camera.main.SendMessage ("UcitajScenu", SendMessageOptions.DontRequireReceiver);
	}
	
	public void HandleInterstitialClosed() {
		Camera.main.SendMessage ("UcitajScenu", SendMessageOptions.DontRequireReceiver);
	}
}
