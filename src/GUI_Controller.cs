using UnityEngine;
using System.Collections;

/// <summary>
/// Run state of the GamePlay scene: starts the run on the tap to play, shows the distance and kills,
/// and on mission failed offers Save Me or the way back to the menu, where the run is recorded.
/// </summary>
public class GUI_Controller : MonoBehaviour {

	private Vector3 scalegui;
	private float originalWidth = 1024; 
	private float originalHeight = 768; 

	public static bool gameplayLevel = false;
	public static bool saveMeReloaded = false;
	public static bool missionfailed = false;
	public static bool savePlayerDeath = false;
	public static bool treeCollision = false;
	public static bool resume = false;
	// Protective items left for this run; TreeCollider spends one per tree hit.
	public static int safeCollision;
	public static int KilledAnimals;

	public GameObject player;
	public GUIStyle labelStyle;
	public GUIStyle failedStyle;
	public GUIStyle savemeStyle;
	public GUIStyle menuStyle;
	public Texture failedbg;

	bool runStarted = false;

	void Start () 
	{
		gameplayLevel = false;
		missionfailed = false;
		savePlayerDeath = false;
		treeCollision = false;
		resume = false;
		runStarted = false;
		KilledAnimals = 0;
		safeCollision = PlayerPrefs.GetString ("access_").Length;
		// Nothing runs before the tap to play.
		PlayerPrefs.SetInt ("startrunning", 0);
	}

	void Update () 
	{
		if (Game_Controller.gameplayStart && !runStarted) {
			runStarted = true;
			PlayerPrefs.SetInt ("startrunning", 1);
			resume = true;
		}
		if (missionfailed && resume) {
			PlayerPrefs.SetInt ("startrunning", 0);
			resume = false;
		}
	}

	void OnGUI () 
	{
		scalegui.x = Screen.width / originalWidth; // calculate hor scale
		scalegui.y = Screen.height / originalHeight; // calculate vert scale
		scalegui.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);

		if (resume) {
			GUI.Label (new Rect (20, 20, 200, 40), "Distance : " + Controller.travelleddistance + " m", labelStyle);
			GUI.Label (new Rect (originalWidth - 220, 20, 200, 40), "Kills : " + KilledAnimals, labelStyle);
		}

		if (missionfailed) {
			GUI.DrawTexture (new Rect ((originalWidth / 2) - 340, (originalHeight / 2) - 172.5f, 680, 385), failedbg);
			GUI.Label (new Rect ((originalWidth / 2) - 200, (originalHeight / 2) - 150, 400, 60), "Mission Failed", failedStyle);
			GUI.Label (new Rect ((originalWidth / 2) - 200, (originalHeight / 2) - 80, 400, 40), treeCollision ? "You ran into a tree." : "The dogs and zombies got you.", labelStyle);
			GUI.Label (new Rect ((originalWidth / 2) - 200, (originalHeight / 2) - 30, 400, 40), "Distance : " + Controller.travelleddistance + " m", labelStyle);
			GUI.Label (new Rect ((originalWidth / 2) - 200, (originalHeight / 2) + 20, 400, 40), "Kills : " + KilledAnimals, labelStyle);

			if (GUI.Button (new Rect ((originalWidth / 2) - 258, (originalHeight / 2) + 90, 228, 70), string.Empty, savemeStyle)) {
				SaveMe ();
			}
			if (GUI.Button (new Rect ((originalWidth / 2) + 30, (originalHeight / 2) + 90, 228, 70), string.Empty, menuStyle)) {
				// The game calls the distance its score.
				if (Controller.travelleddistance > PlayerPrefs.GetInt ("HighScore")) {
					PlayerPrefs.SetInt ("HighScore", Controller.travelleddistance);
				}
				PlayerPrefs.SetInt ("TotalKills", PlayerPrefs.GetInt ("TotalKills") + KilledAnimals);
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + KilledAnimals * 100);
				gameplayLevel = true;
				Application.LoadLevel ("Menu");
			}
		}

		GUI.matrix = svMat; // restore matrix
	}

	// The player comes back where it fell and runs on; the fade clears through
	// SceneFadeInOut.SaveMeStartScene.
	void SaveMe ()
	{
		PlayerDeath.deadplayer = false;
		player.SetActive (true);
		missionfailed = false;
		treeCollision = false;
		SceneFadeInOut.savemeCalled = true;
		saveMeReloaded = true;
		PlayerPrefs.SetInt ("startrunning", 1);
		resume = true;
		StartCoroutine (waitforSafe ());
	}

	// Trees and enemies cannot kill for three seconds after Save Me.
	IEnumerator waitforSafe ()
	{
		savePlayerDeath = true;
		yield return new WaitForSeconds (3);
		savePlayerDeath = false;
	}
}
