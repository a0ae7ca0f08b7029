/*
 * Turns the static deadplayer flag into a death: Update starts the scene fade-out, hides the
 * player, enables death audio, stops running audio and spawns the dead body.
 */
using UnityEngine;

public class PlayerDeath : MonoBehaviour {
	public static bool deadplayer;
	public GameObject deadBodyPrefab;
	public GameObject deathSound;
	public GameObject runningSound;
	public static bool loadBody = true;
	
	void Start () {
		loadBody = true;
		deadplayer = false;

	}
	
	// Update is called once per frame
	void Update () {
		if(deadplayer)
		{
			SceneFadeInOut.endStarting = true;
			// Deactivating here stops later Updates, though the rest of this one still runs.
			this.gameObject.SetActive(false);

			deathSound.SetActive(true);
			Instantiate(deadBodyPrefab,this.transform.position,this.transform.rotation); //Instantiating dead bodypref at player position
		}
		if(deadplayer)
		{
			runningSound.SetActive(false);
		}
	
	}
}
