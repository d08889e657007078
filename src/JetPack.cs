using UnityEngine;

/// <summary>
/// A jet flame (JET_L, JET_D): its particles play while the pet rises and stop when it does not.
/// </summary>
public class JetPack : MonoBehaviour {

	public static bool bJetActive;

	void Update () {
		if(bJetActive && !particleSystem.isPlaying) {
			particleSystem.Play();
		} else if(!bJetActive && particleSystem.isPlaying) {
			particleSystem.Stop();
		}
	}
}
