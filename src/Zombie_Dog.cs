/*
 * Drives an enemy dog that runs forward while the shared "startrunning" preference is 1, bites the
 * player when a short raycast finds them, and comes back after being shot. A kill is detected when
 * Weapon.objhittedname matches this object's name. Each death plays a random death clip, counts
 * one kill and starts a coroutine that renames the dog and moves it ahead of the player. A bite
 * sets "startrunning" to 0, which stops every dog reading it, spawns blood and sets
 * PlayerDeath.deadplayer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zombie_Dog : MonoBehaviour
{
	public AudioClip dogsound;
	bool startrun;
	public GameObject blood;
	public float runSpeed = 3f;
	float rotationSpeed = 3f;
	bool dead = false;
	int deathanimno;
	int runstate;
	string dogname = string.Empty;
	bool deadanimation = true;
	RaycastHit hit;
	public bool attackmode = false;
	bool bloodload = true;
	bool soundmode = true;
	public GameObject Player;

	void Awake()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
		bloodload = true;
		// Random.Range with ints excludes the maximum, so runstate is 1 or 2 (run_fast at
		// runSpeed, or run at a fixed 4) and deathanimno is 1 to 5, choosing death_01 to death_05.
		runstate = Random.Range(1, 3);
		deathanimno = Random.Range(1, 6);
		attackmode = false;
		soundmode = true;
		dogname = transform.name;
		startrun = false;
		dead = false;
		deadanimation = true;
	}

	void Start()
	{
		bloodload = true;
		runstate = Random.Range(1, 3);
		deathanimno = Random.Range(1, 6);
		attackmode = false;
		dogname = transform.name;
		startrun = false;
		dead = false;
		deadanimation = true;
	}

	void Update()
	{
		// These two directions sit 30 degrees either side of forward, so the player check covers
		// more than a single straight ray.
		Vector3 newDirR = Quaternion.AngleAxis(30, transform.up) * transform.forward;
		Vector3 newDirL = Quaternion.AngleAxis(-30, transform.up) * transform.forward;
		if (transform.name == Weapon.objhittedname)
		{
			dead = true;
		}
		// deadanimation is cleared after the first pass, so the kill is counted and the respawn
		// started only once per death. The disabled collider stops further hits in the meantime.
		if (dead && deadanimation)
		{

			transform.GetComponent<Animation>().Play("death_0" + deathanimno.ToString());
			GUI_Controller.KilledAnimals++;
			transform.GetComponent<Collider>().enabled = false;
			StartCoroutine(waitforReload());
			deadanimation = false;
		}
		if (!dead)
		{
			if (attackmode)
			{
				transform.GetComponent<Animation>().Play("attack_04");
				if (soundmode)
				{
					GetComponent<AudioSource>().PlayOneShot(dogsound);
					soundmode = false;
				}
				// This coroutine is started again on every frame that attackmode stays true, and
				// waitforend is what clears it.
				StartCoroutine(waitforend());
			}
			if (!attackmode)
			{
				// Any stored value other than 0 or 1 leaves startrun as it was.
				if (PlayerPrefs.GetInt("startrunning") == 1)
				{

					startrun = true;
				}
				else if (PlayerPrefs.GetInt("startrunning") == 0)
				{
					startrun = false;
				}

				if (startrun)
				{
					if (runstate == 1)
					{
						transform.GetComponent<Animation>().Play("run_fast");
						transform.position += transform.forward * runSpeed * Time.deltaTime;
						// The origin is raised 1.8 and moved 2 back along world z rather than
						// along the dog's facing. Each ray reaches only 1 unit.
						Vector3 rayOrigin = new Vector3(transform.position.x, transform.position.y + 1.8f, transform.position.z - 2);
						if (!GUI_Controller.savePlayerDeath)
						{
							if (Physics.Raycast(rayOrigin, transform.forward, out hit, 1f))
							{
								Debug.DrawRay(rayOrigin, transform.forward, Color.red);
								if (hit.transform.gameObject.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin, newDirR, out hit, 1f))
							{
								Debug.DrawRay(rayOrigin, newDirR, Color.red);
								if (hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin, newDirL, out hit, 1f))
							{
								Debug.DrawRay(rayOrigin, newDirL, Color.red);
								if (hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
						}
					}
					else
					{
						transform.GetComponent<Animation>().Play("run");
						transform.position += transform.forward * 4f * Time.deltaTime;
						Vector3 rayOrigin = new Vector3(transform.position.x, transform.position.y + 1.8f, transform.position.z - 2);
						if (!GUI_Controller.savePlayerDeath)
						{
							if (Physics.Raycast(rayOrigin, transform.forward, out hit, 1f))
							{
								Debug.DrawRay(rayOrigin, transform.forward, Color.red);
								if (hit.transform.gameObject.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin, newDirR, out hit, 1f))
							{
								Debug.DrawRay(rayOrigin, newDirR, Color.red);
								if (hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
							if (Physics.Raycast(rayOrigin, newDirL, out hit, 1f))
							{
								Debug.DrawRay(rayOrigin, newDirL, Color.red);
								if (hit.transform.tag == "Player")
								{
									attackmode = true;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Blood appears at hit.point, which holds the last raycast that hit something. That may be a
	/// later ray than the one that found the player.
	/// </summary>
	IEnumerator waitforend()
	{
		PlayerPrefs.SetInt("startrunning", 0);
		if (bloodload)
		{
			yield return new WaitForSeconds(0.1f);
			// Waits started on later frames of the same bite also passed the check above.
			if (bloodload)
				Instantiate(blood, hit.point, this.transform.rotation);
			bloodload = false;
		}
		PlayerDeath.deadplayer = true;
		attackmode = false;
	}


	IEnumerator waitforDestroy()
	{
		// Hides the mesh and skeleton children for 3 seconds, then restores them, gives the dog a
		// new name and collider and revives it in place.
		yield return new WaitForSeconds(1f);
		foreach (Transform child in gameObject.transform)
		{
			if (child.name == "zombie_dog_low")
			{
				child.GetComponent<Renderer>().enabled = false;
			}
			if (child.name == "Bip01")
			{
				child.gameObject.SetActive(false);
			}
		}
		yield return new WaitForSeconds(3f);
		transform.name = Random.Range(10000, 200000).ToString();
		transform.GetComponent<Collider>().enabled = true;
		foreach (Transform child in gameObject.transform)
		{
			if (child.name == "zombie_dog_low")
			{
				child.GetComponent<Renderer>().enabled = true;
			}
			if (child.name == "Bip01")
			{
				child.gameObject.SetActive(true);
			}
		}
		deadanimation = true;
		dead = false;
	}

	IEnumerator waitforReload()
	{
		yield return new WaitForSeconds(2f);
		// A new random name from 10000 to 199999 keeps the old Weapon.objhittedname from killing
		// the dog again. The dog then lands at height 0, 60 to 80 units past the player in z and
		// up to 30 to either side.
		transform.name = Random.Range(10000, 200000).ToString();
		transform.position = new Vector3(Player.transform.position.x + UnityEngine.Random.Range(-30f, 30f), 0, Player.transform.position.z + UnityEngine.Random.Range(60f, 80f));
		transform.GetComponent<Collider>().enabled = true;
		deadanimation = true;
		dead = false;
	}
}
