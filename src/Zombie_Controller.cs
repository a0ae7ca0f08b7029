/*
 * Drives one zombie. It walks forward while the shared startrunning flag is 1 and casts three
 * short rays ahead to find the player. On contact it attacks, which stops all running and marks
 * the player dead. A hit is detected by comparing the object's name with the name recorded by
 * Weapon. The zombie then plays a death animation, counts the kill and, after two seconds, takes a
 * new random name and respawns ahead of the player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Zombie_Controller : MonoBehaviour 
{
	public float runSpeed = 3;
	float rotationSpeed = 3;
	public AudioClip dogsound;

	bool startrun;
	string zombiename = "";


	public GameObject blood;
    public Texture2D color1,color2,color3,color4;
    public GameObject zombie;

	bool dead = false;
	int deathanimno;
	int runstate;
	RaycastHit hit;

	public bool attackmode;

	bool deadanimation = true;

	string walkanim;
	string deathanim;


	public GameObject Player;


	bool bloodload = true;

	bool soundmode= true;

    void Awake() 
	{
		Player = GameObject.FindGameObjectWithTag("Player");

        // Integer Random.Range excludes the upper bound, so a is 1 to 4, and runstate and
        // deathanimno below are each 1 or 2, choosing one of two animations.
        int a = Random.Range(1, 5);
        if (a == 1)
        {
            zombie.GetComponent<Renderer>().material.SetTexture("_MainTex", color4);
        }
        else if (a == 2)
        {
            zombie.GetComponent<Renderer>().material.SetTexture("_MainTex", color2);
        }
        else if (a == 3)
        {
            zombie.GetComponent<Renderer>().material.SetTexture("_MainTex", color3);
        }
        else
        {
            zombie.GetComponent<Renderer>().material.SetTexture("_MainTex", color1);
        }
		bloodload = true;

		runstate = Random.Range(1,3);
		deathanimno =Random.Range(1,3);
		attackmode=false;
		soundmode = true;
		zombiename = transform.name;
		startrun = false;
		dead = false;
		deadanimation = true;
		if(runstate ==1)
		{
			walkanim = "shamble";
		}
		else
		{
			walkanim = "walk";
		}
		if(deathanimno == 1)
		{
			deathanim = "fallBack";
		}
		else
		{
			deathanim ="fallToFace";
		}

    }

	void Start () 
	{
		bloodload = true;
		attackmode = false;
		zombiename = transform.name;
		startrun = false;
		dead = false;
		deadanimation = true;
	}

	void Update()
	{
		// Directions 30 degrees left and right of forward around the local up axis, used by the
		// two side rays.
		Vector3 firstdir = (Quaternion.AngleAxis(30, transform.up) * transform.forward);
		Vector3 seconddir =(Quaternion.AngleAxis(-30, transform.up) * transform.forward);
		//if hitted
		if(transform.name == Weapon.objhittedname)
		{
			dead = true;
		}

		// deadanimation lets this block run once per death; waitforReload sets it back.
		if(dead && deadanimation){
			transform.GetComponent<Animation>().Play(deathanim);
			GUI_Controller.KilledAnimals++;
			transform.GetComponent<Collider>().enabled = false;
			StartCoroutine(waitforReload());
			deadanimation = false;
		}

		if(!dead)
		{
	
			if(attackmode)
			{

				// While attacking, a new waitforend starts every frame until one of them clears
				// attackmode. The dog sound plays once, because soundmode is reset only in Awake.
				transform.GetComponent<Animation>().Play("attack2");
				if(soundmode)
				{
				GetComponent<AudioSource>().PlayOneShot(dogsound);
					soundmode = false;
				}

				StartCoroutine(waitforend());
			}

			if(!attackmode)
			{
		
				// Any value other than 0 or 1 leaves startrun as it was.
				if(PlayerPrefs.GetInt("startrunning") ==1)
				{
					startrun = true;
				}
				else if(PlayerPrefs.GetInt("startrunning") ==0)
				{
					startrun = false;
				}
				if(startrun)
				{
						transform.GetComponent<Animation>().Play(walkanim);
						transform.position += transform.forward * runSpeed * Time.deltaTime;

					// The origin is raised 1.8 and moved 2 back along world z, not along the
					// zombie's facing. Each of the three rays is 1 unit long.
					Vector3 rayOrigin = new Vector3(transform.position.x,transform.position.y + 1.8f,transform.position.z - 2);
					if(!GUI_Controller.savePlayerDeath)
					{
						if ( Physics.Raycast(rayOrigin,transform.forward,out hit, 1))
						{
							Debug.DrawRay(rayOrigin,transform.forward,Color.red);
							if (hit.transform.gameObject.tag =="Player")
							{
								attackmode = true;
							}
						}

						if ( Physics.Raycast(rayOrigin,firstdir,out hit, 1))
						{
							Debug.DrawRay(rayOrigin,firstdir,Color.red);
							if(hit.transform.tag =="Player")
							{
								attackmode = true;
							}
						}

						if ( Physics.Raycast(rayOrigin,seconddir,out hit, 1))
						{
							Debug.DrawRay(rayOrigin,seconddir,Color.red);
							if (hit.transform.tag =="Player")
							{
								attackmode = true;
							}
						}

				}
			}
		}
	}
		
	}

	IEnumerator waitforend()
	{
		// Setting startrunning to 0 stops every zombie that reads it, not only this one.
		PlayerPrefs.SetInt("startrunning",0);
		if (bloodload)
		{
			yield return new  WaitForSeconds(0.3f);
			// Waits started on later frames of the same bite also passed the check above.
			if (bloodload)
				Instantiate(blood, hit.point, transform.rotation);
			bloodload =false;

		}
		// The player is marked dead and the attack ends once the blood has spawned, about 0.3 s
		// after contact.
		PlayerDeath.deadplayer = true;
		attackmode =false;
	}

	IEnumerator waitforDestroy()
	{
		
		yield return new WaitForSeconds(1f);
		foreach(Transform child in gameObject.transform)
		{
			if(child.name =="zombie")
			child.GetComponent<Renderer>().enabled = false;
			if(child.name=="Point light")
			child.GetComponent<Light>().enabled = false;
			if(child.name =="bipHandler")
			child.gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(3f);
		transform.name =UnityEngine.Random.Range(10000,200000).ToString();
		transform.GetComponent<Collider>().enabled = true;

		foreach(Transform child in gameObject.transform)
		{
			if(child.name =="zombie")
			child.GetComponent<Renderer>().enabled = true;
			if(child.name=="Point light")
			child.GetComponent<Light>().enabled = true;
			if(child.name =="bipHandler")
				child.gameObject.SetActive(true);
		}
		deadanimation = true;
		dead = false;

	}

	/// <summary>
	/// Example: with the player at x 10, z 100, the zombie reappears at y 0 with x between -25 and
	/// 45 and z between 160 and 180. The new numeric name no longer matches the hit name, so it is
	/// not killed again at once.
	/// </summary>
	IEnumerator waitforReload()
	{

		yield return new WaitForSeconds(2f);
		transform.name =UnityEngine.Random.Range(10000,200000).ToString();
		transform.position = new Vector3(Player.transform.position.x + UnityEngine.Random.Range(-35f,35f),0,Player.transform.position.z + UnityEngine.Random.Range(60f,80f));
		transform.GetComponent<Collider>().enabled = true;

		deadanimation = true;
		dead = false;
	}
}
