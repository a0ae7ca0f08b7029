using UnityEngine;
using System.Collections;

/// <summary>
/// Accessories shop: buys protective items at 1000 cash each. Each item is one character of
/// PlayerPrefs "access_", which TreeCollider spends on a tree hit.
/// </summary>
public class Access_Shop : MonoBehaviour {

	private Vector3 scalegui;
	private float originalWidth = 1024; 
	private float originalHeight = 768; 

	public GUIStyle backbtn;
	public GUIStyle cashstyle;
	public GUIStyle buyStyle;
	public GUIStyle itemstyle;
	public GUIStyle inappstyle;
	public AudioClip buttonSound;

	int cash;
	bool lowcash = false;

	void OnGUI () 
	{
		cash = PlayerPrefs.GetInt ("cash");
		scalegui.x = Screen.width / originalWidth; // calculate hor scale
		scalegui.y = Screen.height / originalHeight; // calculate vert scale
		scalegui.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);

		GUI.Label (new Rect (originalWidth - 160, 75, 120, 90), cash.ToString (), cashstyle);
		GUI.Label (new Rect ((originalWidth / 2) - 150, (originalHeight / 2) - 150, 300, 60), "Protective items : " + PlayerPrefs.GetString ("access_").Length, itemstyle);

		if (GUI.Button (new Rect ((originalWidth / 2) - 152, (originalHeight / 2) + 125, 323, 77), string.Empty, buyStyle)) {
			GetComponent<AudioSource> ().PlayOneShot (buttonSound);
			if (cash >= 1000) {
				PlayerPrefs.SetInt ("cash", cash - 1000);
				PlayerPrefs.SetString ("access_", PlayerPrefs.GetString ("access_") + "1");
				lowcash = false;
			} else {
				lowcash = true;
			}
		}
		if (lowcash) {
			GUI.Label (new Rect ((originalWidth / 2) - 210, (originalHeight / 2) + 40, 300, 100), "You have insufficent cash.", inappstyle);
		}

		if (GUI.Button (new Rect (5, originalHeight - 70, 200, 59), string.Empty, backbtn)) {
			StartCoroutine (waitforShop ());
		}

		GUI.matrix = svMat; // restore matrix
	}

	IEnumerator waitforShop()
	{
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (0.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();

		Application.LoadLevel ("Shop");
	}
}
