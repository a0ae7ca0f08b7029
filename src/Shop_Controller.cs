/*
 * Runs the shop hub screen on a scaled 1024x768 grid, showing saved cash and buttons to the
 * accessory shop, weapon shop, game start and menu. When saved cash is 0 at Start, a gift runs. It
 * sounds once, sets cash to 1000 and shows a reward label. The giftbg flag it raises makes shop_BG
 * show its first background until the gift ends 8 s later. Each button clicks, waits 0.4 s and
 * loads its scene.
 */
using UnityEngine;
using System.Collections;

public class Shop_Controller : MonoBehaviour {

	private Vector3 scalegui;
	private float originalWidth = 1024; 
	private float originalHeight = 768; 

	public GUIStyle backbtn;
	public GUIStyle cashstyle;
	public GUIStyle startStyle;
	public GUIStyle weaponStyle;
	public GUIStyle accessoriesStyle;
	int cash;
	public AudioClip buttonSound;
	public AudioClip giftSound;
	public static bool shopLevel = false;
	public static bool	giftbg = false;
	bool gift = false;
	public GUIStyle giftstyle;
	bool giftaudio = true;

	void Awake()
	{
		shopLevel = false;
	}
	void Start () 
	{
		shopLevel = false;

		
		GetComponent<AudioSource>().Play ();
		giftaudio = true;
		giftbg = false;
		gift = false;

		// A missing key also reads as 0, so a first visit triggers the gift.
		if (PlayerPrefs.GetInt ("cash") == 0) {
			gift = true;
			giftbg = true;
		}
	}
	void OnGUI () 
	{
		
		// Re-read on every pass, so the label shows 1000 on the pass after the gift writes it.
		cash = PlayerPrefs.GetInt ("cash");
		scalegui.x = Screen.width / originalWidth; // calculate hor scale
		scalegui.y = Screen.height / originalHeight; // calculate vert scale
		scalegui.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);

		GUI.Label(new Rect(originalWidth-160,75,120,90), cash.ToString() ,cashstyle);

		if (gift) {
			// A new coroutine starts on every GUI pass while gift is true. giftaudio keeps the
			// sound to one play, and the cash check awards only on the first run: 0 becomes 1000,
			// then later runs see 1000 and skip.
			StartCoroutine(waitforGift());
			GUI.Label (new Rect ((originalWidth/2) -200, (originalHeight/2)+170, 400, 100), "You got 1000$ as reward", giftstyle);

		}
		if (GUI.Button (new Rect ((originalWidth/2) -243,(originalHeight/2)-195,233,243), string.Empty, accessoriesStyle)) {
			
			StartCoroutine (waitforAccess ());
		}

		if (GUI.Button (new Rect ((originalWidth/2) +10,(originalHeight/2)-195,233,243), string.Empty, weaponStyle)) {
			
			StartCoroutine (waitforWeapon ());
		}





		if (GUI.Button (new Rect (originalWidth - 230, originalHeight - 70, 225, 59), string.Empty, startStyle)) {

			StartCoroutine (waitforStart());
		}



		if (GUI.Button (new Rect (5, originalHeight - 70, 200, 59), string.Empty, backbtn)) {
			shopLevel = true;
			StartCoroutine (waitforMenu ());
		}
		
		GUI.matrix = svMat; // restore matrix
	}
	
	
	
	IEnumerator waitforMenu()
	{
		
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (0.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		Application.LoadLevel ("Menu");
		
	}

	IEnumerator waitforStart()
	{
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (0.4f);
		// A Movement of 0 means no control mode was chosen, so start goes to Settings first
		// instead of GamePlay.
		if (PlayerPrefs.GetInt ("Movement") != 0) {
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator();
			
			Application.LoadLevel ("GamePlay");
		} else {
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
			Handheld.StartActivityIndicator();
			
			Application.LoadLevel ("Settings");
		
		}
	}

	IEnumerator waitforAccess()
	{
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (0.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		Application.LoadLevel ("AccessShop");
		
	}

	IEnumerator waitforWeapon()
	{
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (0.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		Application.LoadLevel ("WeaponShop");
		
	}

	IEnumerator waitforGift()
	{
		if (giftaudio) {
			GetComponent<AudioSource> ().PlayOneShot (giftSound);
			giftaudio = false;
		}
		if (PlayerPrefs.GetInt ("cash") == 0) {
			PlayerPrefs.SetInt ("cash",1000);
		}
		// Every overlapping gift coroutine clears the flags after 8 s, so the label and gift
		// background end with the earliest one.
		yield return new WaitForSeconds (8);
		giftbg = false;
		gift = false;
	}
}
