/*
 * Shows the control-mode settings screen on the same scaled 1024x768 grid as the menu. PlayerPrefs
 * "Movement" holds 0 before any choice, 1 for tilt and 2 for rotate. The chosen option is drawn
 * with its selected style, and the other stays clickable. Back and start each click, wait 1 s and
 * load Menu or GamePlay.
 */
using UnityEngine;
using System.Collections;

public class Setting_Controller : MonoBehaviour {

	private Vector3 scalegui;
	private float originalWidth = 1024; 
	private float originalHeight = 768; 

	public GUIStyle backbtn;
	public GUIStyle startStyle;
	public GUIStyle tilt;
	public GUIStyle tiltSelected;
	public GUIStyle rotate;
	public GUIStyle rotateSelected;


	public AudioClip buttonSound;
	public static bool settingLevel = false;

	void Start () 
	{
		settingLevel = false;
	}
	void OnGUI () 
	{

		scalegui.x = Screen.width / originalWidth; // calculate hor scale
		scalegui.y = Screen.height / originalHeight; // calculate vert scale
		scalegui.z = 1;
		Matrix4x4 svMat = GUI.matrix; // save current matrix
									  // substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scalegui);
		// The three checks run in order within one pass, so a click here that sets 1 or 2 is
		// already drawn by the matching later block in that same pass.
		if(PlayerPrefs.GetInt("Movement")==0)
		{


			if(GUI.Button(new Rect((originalWidth/2) - 315 ,(originalHeight/2)-100, 307,328) ,	string.Empty , tilt) )
			{

				PlayerPrefs.SetInt("Movement",1);
			}

			if(GUI.Button(new Rect((originalWidth/2) + 8 ,(originalHeight/2)-100, 307,328) ,string.Empty , rotate) )
			{

				PlayerPrefs.SetInt("Movement",2);

			}

		}
		if(PlayerPrefs.GetInt("Movement")==2)
		{
			


			if(GUI.Button(new Rect((originalWidth/2) - 315 ,(originalHeight/2)-100, 307,328) ,string.Empty , tilt) )
			{

				PlayerPrefs.SetInt("Movement",1);
			}

			// Return value ignored: the selected option is shown as a button that does nothing
			// when pressed.
			GUI.Button(new Rect((originalWidth/2) + 8 ,(originalHeight/2)-100, 307,328) ,string.Empty, rotateSelected);
			

		}
		if(PlayerPrefs.GetInt("Movement")==1)
		{
			
			
			
			if(GUI.Button(new Rect((originalWidth/2) + 8 ,(originalHeight/2)-100, 307,328) ,string.Empty , rotate) )
			{

				PlayerPrefs.SetInt("Movement",2);
			}

			GUI.Button(new Rect((originalWidth/2) - 315 ,(originalHeight/2)-100, 307,328) ,string.Empty, tiltSelected);
			
		}



		if(GUI.Button(new Rect(5,originalHeight - 70,200,59),string.Empty,backbtn))
		{
			// Set before the one-second wait, so it is already true while the click plays.
			settingLevel = true;
			StartCoroutine(waitforMenu());
		}
		if(GUI.Button(new Rect(originalWidth - 230,originalHeight - 70,225,59),string.Empty,startStyle))
		{
			StartCoroutine(waitforStart());
		}
		
		GUI.matrix = svMat; // restore matrix
	}




	/// <summary>
	/// Both coroutines wait a full second, longer than the menu's 0.4 s, before showing the
	/// activity indicator and loading.
	/// </summary>
	IEnumerator waitforMenu()
	{
		
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (1);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		Application.LoadLevel ("Menu");
		
	}
	IEnumerator waitforStart()
	{
		
		GetComponent <AudioSource>().PlayOneShot (buttonSound);
		yield return new WaitForSeconds (1);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
		
		Application.LoadLevel ("GamePlay");
		
	}
}
