using UnityEngine;

/// <summary>
/// The player's gun: shows the equipped one and, while the run is live, fires on a tap. A shot
/// only names what it hits; Zombie_Dog and Zombie_Controller die when their name matches.
/// </summary>
public class Weapon : MonoBehaviour {

	public static string objhittedname;

	public GameObject singlepistol;
	public GameObject doublepistol;
	public GameObject rifle;
	public GameObject minigun;

	RaycastHit hit;

	void Start () 
	{
		// Statics survive scene loads, so the last run's hit is cleared here.
		objhittedname = string.Empty;
		// PlayerPrefs "weapon": 1 single pistol, 2 double pistol, 3 rifle, 4 minigun, 0 none yet.
		int weapon = PlayerPrefs.GetInt ("weapon");
		singlepistol.SetActive (weapon == 1);
		doublepistol.SetActive (weapon == 2);
		rifle.SetActive (weapon == 3);
		minigun.SetActive (weapon == 4);
	}

	void Update () 
	{
		if (PlayerPrefs.GetInt ("startrunning") == 1 && Input.GetMouseButtonDown (0)) 
		{
			if (Physics.Raycast (transform.position, transform.forward, out hit, 100)) 
			{
				objhittedname = hit.transform.name;
			}
		}
	}
}
