using UnityEngine;

/// <summary>
/// Follows the pet and plays the landing sound on ground contact during a jump or double jump.
/// </summary>
public class doskok : MonoBehaviour {

	private Audio audioC;
	private Animator anim;
	private Transform pet;
	private bool bGroundHit = true;

	// Use this for initialization
	void Start () {
		if(GameObject.Find("AUDIO") != null) {
			audioC = GameObject.Find("AUDIO").transform.GetComponent<Audio>();
		}
		if(GameObject.Find("Pet") != null){
						pet = GameObject.Find("Pet").transform;
						anim = pet.GetComponent<Animator>();
				}
	}
	
	void Update () {
		// Assumes an object named "Pet" was found in Start.
		transform.position = pet.position;
	}

	void OnTriggerEnter2D(Collider2D other)  {
		if(other.tag == "ground") {
			if(anim.GetBool("bJump") || anim.GetBool("bJumpMore")) {
				if(!bGroundHit) {
					Debug.Log("ASAS" + transform.name);
					bGroundHit = true;
					if(audioC != null) {
						audioC.PlayDoskok();
					}
				}
			} else {
				// Touching ground without a jump flag primes the next jump landing to play its
				// sound.
				bGroundHit = false;
			}
		}
	}
}
