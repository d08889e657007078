using UnityEngine;
using System.Collections;

/// <summary>
/// Pet movement and jumping: tilt drives horizontal speed, a tap jumps from the ground or
/// double-jumps once in the air, and trigger contacts handle fruit, poison, falling and landing.
/// </summary>
public class PetController : MonoBehaviour {
	private bool bCanJumpMore;
	/// <summary>
	/// True while touching ground; set by OnTriggerStay2D and cleared by OnTriggerExit2D, so it
	/// decides between a ground jump and a double jump.
	/// </summary>
	private bool bAddForce = true;
	private float speedX = 10f;
	private float maxSpeedX = 20f;
	public float speedY = 10f;
	private Transform petMesh;
	public float startJetVelY;

	private Animator anim;
	private Igra igra;
	private Interfejs intf;
	private Vector3 LastVelocity;
	private Audio audioC;
	private bool bGroundHit = true;

	public ParticleSystem trag;
	public ParticleSystem puff;

	void Start () {
		igra = Camera.main.transform.GetComponent<Igra>();
		anim = transform.Find("Pet").GetComponent<Animator>();
		trag = transform.Find("Particles").Find("Trag").particleSystem;
		puff = transform.Find("Puff").particleSystem;
		puff.renderer.sortingLayerName = "particles";
		puff.Stop();

		petMesh = transform.Find ("Pet");
		intf = Camera.main.transform.GetComponent<Interfejs> ();

		anim.speed = 0.5f;

		if(GameObject.Find("AUDIO") != null) {
			audioC = GameObject.Find("AUDIO").transform.GetComponent<Audio>();
		}

		InvokeRepeating ("Trepni1", 1f, 5f);
		InvokeRepeating ("Trepni2", 1.5f, 6f);
		StartCoroutine ("Idle2");
	}
	
	// Update is called once per frame
	void Update () {
		// While the game is stopped the body is put to sleep and its velocity saved, and the first
		// unpaused frame restores that velocity so motion resumes where it stopped.
		if (!igra.bZaustavi) {
			if(rigidbody2D.IsSleeping()) {
				anim.speed = 0.7f;
				rigidbody2D.WakeUp();
				rigidbody2D.velocity = LastVelocity;
				LastVelocity = Vector3.zero;
			}
			petMesh.localScale = Vector3.one;
			float rotX = 0f, rotY = 0f;
			Vector2 v = rigidbody2D.velocity;

			if(Input.GetMouseButtonDown(0)) {
				// Taps that land on UI elements must not also make the pet jump.
				if(!UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject()) {
					if(bAddForce) {
						anim.SetBool("bJump", true);
						// A jump replaces the whole velocity, so any horizontal speed is dropped
						// for this frame.
						rigidbody2D.velocity = Vector2.up * speedY;
						anim.SetTrigger("tJump");
						// Arms exactly one air jump; it is cleared after use or on landing.
						bCanJumpMore = true;

						if(audioC != null) {
							audioC.PlaySkok();
						}

						trag.Play();
						bGroundHit = false;
					} else {
						if(bCanJumpMore) {
							// The double jump is 1.2 times as strong, e.g. 12 when speedY is 10.
							rigidbody2D.velocity = Vector2.up * speedY * 1.2f;

							// Random.Range with ints gives 0 to 9, so values 4 to 9 (six in ten)
							// pick the second animation.
							int randomTrig = Random.Range(0, 10);

							if(randomTrig > 3) {
								anim.SetTrigger("tJumpMore_2");
								if(audioC != null) {
									audioC.PlayDupliSkok2();
								}
							} else {
								anim.SetTrigger("tJumpMore_1");
								if(audioC != null) {
									audioC.PlayDupliSkok1();
								}
							}

							anim.SetBool("bJumpMore", true);
							bCanJumpMore = false;
							trag.Play();
						}
					}
				}
			} else if (Input.acceleration.x > 0.1f)  {
				// The 0.1 dead zone on either side keeps small tilts from moving the pet.
				float xv = Input.acceleration.x * speedX;
				rotX *= -1;
				if(bAddForce) {
					rotX = 0f;
					anim.SetBool("bRunL", false);
					anim.SetBool("bRunR", true);
					rotY = 290f;
					// On the ground tilt speed is 2.5 times higher, e.g. tilt 0.5 gives 0.5*10*2.5
					// = 12.5, then capped at maxSpeedX of 20.
					xv *= 2.5f;
				} else {
					rotY = 340f;
				}

				if(xv > maxSpeedX) xv = maxSpeedX;

				rigidbody2D.velocity = new Vector2(xv, v.y);
				petMesh.rotation = Quaternion.Lerp(petMesh.rotation, Quaternion.Euler(new Vector3(0, rotY, rotX)), Time.deltaTime * 5f);
			} else if (Input.acceleration.x < -0.1f)  {
				float xv = Input.acceleration.x * speedX;
				if(bAddForce) {
					rotY = 50f;
					rotX = 0f;
					anim.SetBool("bRunL", true);
					anim.SetBool("bRunR", false);
					xv *= 2.5f;
				}else {
					rotY = 20f;
				}

				if(xv < (-1f * maxSpeedX)) xv = -maxSpeedX;

				rigidbody2D.velocity = new Vector2(xv, v.y);
				petMesh.rotation = Quaternion.Lerp(petMesh.rotation, Quaternion.Euler(new Vector3(0, rotY, rotX)), Time.deltaTime * 5f);
			} else {
				petMesh.rotation = Quaternion.Lerp(petMesh.rotation, Quaternion.Euler(new Vector3(0,rotY,0)), Time.deltaTime * 5f);
				rigidbody2D.velocity = new Vector2(0, v.y);
				anim.SetBool("bRunL", false);
				anim.SetBool("bRunR", false);
			}

			// The jetpack counts as active only while rising faster than startJetVelY.
			if(v.y > startJetVelY) {
				JetPack.bJetActive = true;
			} else {
				JetPack.bJetActive = false;
			}
		} else {
			if(!rigidbody2D.IsSleeping()) {
				LastVelocity = rigidbody2D.velocity;
				rigidbody2D.Sleep();
				anim.speed = 0f;
			}
		}
	}

	void Trepni1() {
		if(anim != null) {
			anim.SetTrigger("tEyesClose");
		}
	}

	void Trepni2() {
		if(anim != null) {
			anim.SetTrigger("tEyesClose");
		}
	}

	IEnumerator Idle2() {
		// Waits 10 to 19 whole seconds, since the int Range excludes its upper bound.
		yield return new WaitForSeconds(Random.Range(10, 20));
		if(anim != null) {
			if(bAddForce && !anim.GetBool("bRunL") && !anim.GetBool("bRunR")) {
				anim.SetTrigger("tIdle2");
			}
			// Restarts itself for the next idle wait; the loop stops once the animator is gone.
			StartCoroutine("Idle2");
		}
		yield return null;
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "item") {
			igra.poeni += 1;
			intf.SetScore(igra.poeni);
			igra.DeaktivirajItem(other.name, 0, 0);
			if(audioC != null) {
				audioC.PlayCoin01();
			}
		} else if (other.tag == "bad_item") {
			if(audioC != null) {
				audioC.PlayPoison();
			}
			puff.Play();
			trag.Stop();
			// Hides the pet and turns off all three colliders so nothing else can trigger after
			// death.
			transform.FindChild("Pet").FindChild("Mesh").renderer.enabled = false;
			transform.FindChild("Pet").FindChild("Jetpack").renderer.enabled = false;
			transform.GetComponent<BoxCollider2D>().enabled = false;
			transform.GetComponent<CircleCollider2D>().enabled = false;
			transform.GetComponent<PolygonCollider2D>().enabled = false;
			JetPack.bJetActive = false;
			GameObject.Find("JET_L").transform.GetComponent<ParticleSystem>().Stop();
			GameObject.Find("JET_D").transform.GetComponent<ParticleSystem>().Stop();
			other.gameObject.SetActive(false);
			Destroy(other.gameObject);
			intf.PrikaziMeniKraj(igra.poeni, 3f);
			igra.bKraj = true;
			igra.Pauziraj();
			// Order matters: the end flag and pause are set before the statistics are saved.
			igra.PodesiStatistiku();
		} else if (other.tag == "end") {
			if(audioC != null) {
				audioC.PlayFalling();
			}
			transform.GetComponent<BoxCollider2D>().enabled = false;
			transform.GetComponent<CircleCollider2D>().enabled = false;
			transform.GetComponent<PolygonCollider2D>().enabled = false;
			// Falling shows the end menu after 1 second, against 3 seconds for poison, which first
			// plays the puff.
			intf.PrikaziMeniKraj(igra.poeni, 1f);
			igra.bKraj = true;
			igra.Pauziraj();
			igra.PodesiStatistiku();
		}
	}

	void OnTriggerStay2D(Collider2D other)  {
		if(other.tag == "ground") {
			anim.SetBool("bJump", false);
			bAddForce = true;
			anim.SetBool("bJumpMore", false);
			bCanJumpMore = false;
			if(!bGroundHit) {
				bGroundHit = true;
				if(audioC != null) {
					audioC.PlayDoskok();
				}
			}
		}
	}

	/// <summary>
	/// Leaving ground moves the next tap to the double-jump path and clears pending jump and idle
	/// triggers.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "ground") {
			bAddForce = false;
			anim.ResetTrigger("tJump");
			anim.ResetTrigger("tIdle2");
		}
	}
}
