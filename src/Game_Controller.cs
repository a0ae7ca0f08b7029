/*
 * On the first mouse press, swaps the start object for the play object and sets gameplayStart.
 * When an object tagged Player enters its trigger, it sets SceneFadeInOut.endStarting.
 */
using UnityEngine;
using UnityEngine.UI;

public class Game_Controller : MonoBehaviour {
	public GameObject startObject;
	public GameObject playObject;
	public static bool gameplayStart = false;
	public static bool loadScene = false;
	bool loadcalled = true;
	void Awake()
	{
		loadcalled = true;
		loadScene = false;
	}
	void Start () {
		loadcalled = true;
		loadScene = false;
		gameplayStart = false;
		startObject.SetActive (true);
		playObject.SetActive (false);

	}
	void Update()
	{
		if(Input.GetMouseButton(0))
		{
			loadScene = true ;
		}
		// loadcalled limits the swap to one run, because startObject is destroyed during it.
		if (loadScene && loadcalled) {
			
			startObject.SetActive (false);
			playObject.SetActive (true);
			Destroy(startObject);
			gameplayStart = true;
			loadcalled = false;
		}

	}
	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag == "Player")
		{

			SceneFadeInOut.endStarting = true;
		}
	}

}
