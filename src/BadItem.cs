using UnityEngine;

/// <summary>
/// Hazard that falls while the game runs and removes itself.
/// </summary>
public class BadItem : MonoBehaviour {

	private Igra igra;              // instanca sskripte Igra
	private float speedY = 2.05f; //faktor za kretanje

	void Start () {
		
		igra = Camera.main.transform.GetComponent<Igra>();
	}
	
	void Update () {
		
		// While paused it stops moving but is still removed below.
		if ( !igra.bZaustavi ) {
			///////////// KRETANJE NA DOLE //////////
			transform.position -= new Vector3(0.0f, Time.deltaTime * speedY ,0.0f);
		}	
		
		// unistavanje objekata kada izadju van niza
		if ((transform.position.y < -2f) || igra.bKraj) {
			// Removed when below y = -2 or once the round ends.
			Destroy(gameObject);
		}
	}
}
