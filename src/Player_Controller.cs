using UnityEngine;

/// <summary>
/// Runs the player forward while PlayerPrefs "startrunning" is 1 and steers it by the control
/// chosen in Settings: "Movement" 1 tilts it sideways, 2 turns its heading.
/// </summary>
public class Player_Controller : MonoBehaviour {

	public float runSpeed = 8;
	CharacterController controller;

	void Start () 
	{
		controller = GetComponent<CharacterController> ();
	}

	void Update () 
	{
		if (PlayerPrefs.GetInt ("startrunning") != 1) 
		{
			return;
		}
		if (PlayerPrefs.GetInt ("Movement") == 2) 
		{
			// Rotate: the heading turns at up to 90 degrees a second.
			transform.Rotate (Vector3.up * Input.acceleration.x * 90 * Time.deltaTime);
		}
		Vector3 motion = transform.forward * runSpeed;
		if (PlayerPrefs.GetInt ("Movement") == 1) 
		{
			// Tilt: sideways at up to runSpeed.
			motion += transform.rotation * new Vector3 (Input.acceleration.x * runSpeed, 0, 0);
		}
		controller.Move (motion * Time.deltaTime);
	}
}
