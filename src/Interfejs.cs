using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD on the main camera: the score, and the end-of-round menu shown after a delay.
/// </summary>
public class Interfejs : MonoBehaviour {

	public Text score;
	public GameObject meniKraj;		// neaktivan dok se runda ne zavrsi
	public Text poeniKraj;

	private int poeniRunde;

	public void SetScore (int poeni) {
		score.text = poeni.ToString();
	}

	public void PrikaziMeniKraj (int poeni, float delay) {
		poeniRunde = poeni;
		Invoke("PokaziMeni", delay);
	}

	void PokaziMeni () {
		poeniKraj.text = poeniRunde.ToString();
		meniKraj.SetActive(true);
	}

	// Ads salje ovu poruku kada se reklama zavrsi: ucitava se ista scena ponovo.
	void UcitajScenu () {
		Application.LoadLevel(Application.loadedLevel);
	}
}
