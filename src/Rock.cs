using UnityEngine;

public class Rock : MonoBehaviour {
	private Igra igra;

	/// <summary>
	/// Crack sprites shown in turn as damage rises; damage -1 means none is shown yet.
	/// </summary>
	SpriteRenderer[] faze = new SpriteRenderer[3];
	int damage = -1;

	// Use this for initialization
	void Start () {
		igra = Camera.main.transform.GetComponent<Igra>();
		faze[0] = transform.FindChild("pukotina_1").GetComponent<SpriteRenderer>();
		faze[1] = transform.FindChild("pukotina_2").GetComponent<SpriteRenderer>();
		faze[2] = transform.FindChild("pukotina_3").GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "item") {
			// The last argument runs 1 to 3 for the first to third hit.
			igra.DeaktivirajItem(other.name, 1, (damage + 2));
			if(damage > -1)
				faze[damage].enabled = false;
			damage++;
			// The third hit shows the last crack and the fourth hides the rock.
			if(damage < faze.Length) {
				faze[damage].enabled = true;
			} else {
				gameObject.SetActive(false);
				Destroy(this);
			}
		}else if (other.tag == "bad_item") {
			other.gameObject.SetActive(false);
			Destroy(other.gameObject);
		}
	}
}
