using UnityEngine;

/// <summary>
/// The round: on the main camera, keeps the points, the stop and end flags and the round's time,
/// takes caught items out of play and saves the finished round in the statistics.
/// </summary>
public class Igra : MonoBehaviour {

	public bool bZaustavi;		// igra je zaustavljena
	public bool bKraj;			// runda je zavrsena
	public int poeni;

	private float vremeIgre;	// sekunde igre, broje se dok igra nije zaustavljena
	private Audio audioC;

	void Start () {
		if(GameObject.Find("AUDIO") != null) {
			audioC = GameObject.Find("AUDIO").transform.GetComponent<Audio>();
		}
	}

	void Update () {
		if(!bZaustavi) {
			vremeIgre += Time.deltaTime;
		}
	}

	/// <summary>
	/// Deactivates the item of that name; tip 1 is a fruit hitting the rock, whose ground sound of
	/// phase faza (1 to 3 a crack, 4 the rock breaking) then plays.
	/// </summary>
	public void DeaktivirajItem(string ime, int tip, int faza) {
		GameObject item = GameObject.Find(ime);
		if(item != null) {
			item.SetActive(false);
		}
		if(tip == 1 && audioC != null) {
			audioC.PlayFruitDrop(faza);
		}
	}

	public void Pauziraj () {
		bZaustavi = true;
	}

	public void PodesiStatistiku () {
		int vreme = Mathf.FloorToInt(vremeIgre);
		Statistics.AddGamesPlayed();
		Statistics.AddFruitsCollected(poeni);
		Statistics.AddPlayTime(vreme);
		Statistics.SetHighScore(poeni, vreme);
	}
}
