/*
 * Plays an intro fly-through: while the static menuGUI flag is false, Update steers this object
 * toward point1 through point5 in turn and types three messages into currentWord, which OnGUI
 * draws. The stage counter no changes only in the timed waitfor coroutines, and textno with
 * isCalled picks which typing coroutine starts. A click, a touch, reaching point5 or a level flag
 * checked in Start sets menuGUI, after which the object is held at point1 and every listed enemy
 * is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Menu_Animation : MonoBehaviour {

	/// <summary>
	/// Static, so other scripts can read it; in this class only Start ever sets it back to false.
	/// </summary>
	public static bool menuGUI=false;

	private Vector3 scale;

	private float originalWidth = 1024f;
	private float originalHeight = 768f;

	public Transform point1,point2, point3,point4,point5;

	private float distance;
	public GameObject point2dog1,point2dog2,point3dog1,point3dog2,point3dog3,point4zombie1,point4zombie2,point4zombie3,point4zombie4;

	/// <summary>
	/// Current target waypoint, 1 to 5; Update only reads it, and the waitfor coroutines move it
	/// on.
	/// </summary>
	private int no=1;


	public GUIStyle Tesxtstyles;
	private string message1 = "Your Jungle Camp is in \ndanger.";
	private string message2 = "Infected Dogs and Zombies \nknow you are here.";
	private string message3 = "Run if you can!";
	string currentWord = string.Empty;
	private bool isCalled;

	public float letterPause = 0.001f;


	private int textno=1;


	private bool textshow=true;
	private bool textshow2=true;



	void Start () {
		no = 1;
		textno=1;
		menuGUI = false;
		textshow=true;
		textshow2=true;


		// Any of these level flags skips the intro by starting with menuGUI already true.
		if (Shop_Controller.shopLevel) {
			menuGUI = true;
		} else if (GUI_Controller.gameplayLevel) {
			menuGUI = true;
		} else if (Setting_Controller.settingLevel) {
			menuGUI = true;
		} else {
			menuGUI=false;
		}

	}

	/// <summary>
	/// Appends one character per frame, since yield return 0 waits a single frame; the three
	/// TypeText coroutines differ only in the message they type.
	/// </summary>
	IEnumerator TypeText1() {

		foreach (char letter in message1.ToCharArray()) {

			currentWord += letter;

			yield return 0;

		}

	}
	IEnumerator TypeText2() {

		foreach(char letter in message2.ToCharArray()) {

			currentWord += letter;

			yield return 0;

		}

	}
		IEnumerator TypeText3() {

		foreach (char letter in message3.ToCharArray()) {

			currentWord += letter;

			yield return 0;

		}

	}

	void OnGUI()
	{

		// Scales the 1024x768 layout to the real screen; at 2048x1536 the scale is 2, so the
		// label's y of 384+50=434 is drawn at 868.
		scale.x = Screen.width/originalWidth; 
		scale.y = Screen.height/originalHeight; 
		scale.z = 1;

		var svMat = GUI.matrix; 

		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		if (!menuGUI) {
			GUI.Label (new Rect (15, originalHeight/2+50, 200, 30), currentWord , Tesxtstyles );
		}


		GUI.matrix = svMat; 


	}



	void Update()
	{

		if (!menuGUI) {
			if (textno == 1) {
				// isCalled stops the coroutine from starting again on every frame; the wait
				// coroutines clear it when they change textno.
				if (!isCalled) {
					isCalled = true;
					StartCoroutine (TypeText1 ());
				
				}
			} else if (textno == 2) {
				if (!isCalled) {
					isCalled = true;
					StartCoroutine (TypeText2 ());
				
				}
			} else if (textno == 3) {
				if (!isCalled) {
					isCalled = true;
					StartCoroutine (TypeText3 ());

				}
			}
		}
		if (Input.GetMouseButtonDown (0)) {

			menuGUI = true;

		}
		if (Input.touchCount > 0) {
			menuGUI = true;
		}

		// Runs on every frame once menuGUI is set, holding this object at point1 and keeping all
		// nine enemies inactive.
		if(menuGUI)
		{
			transform.position=point1.position;
			transform.rotation=point1.rotation;

			point2dog1.SetActive(false);
			point2dog2.SetActive(false);
			point3dog1.SetActive(false);
			point3dog2.SetActive(false);
			point3dog3.SetActive(false);
			point4zombie1.SetActive(false);
			point4zombie2.SetActive(false);
			point4zombie3.SetActive(false);
			point4zombie4.SetActive(false);
		}


		if (!menuGUI) {
			

			if (no == 1) {
				distance = (point1.position - transform.position).magnitude;
				if (distance > 2) {
					Vector3 direction = point1.position - transform.position;
					// Turns toward the waypoint gradually and moves along the current facing
					// rather than straight at the target, so the path curves until it is within 2
					// units.
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), 2 * Time.deltaTime);
					transform.position += transform.forward* 3.5f * Time.deltaTime;
				} else {
					// Started on each frame spent within range, so several copies may run, and
					// each sets no to the same value.
					StartCoroutine (waitforone ());
				}
			}


			if (no == 2) {
				distance = (point2.position - transform.position).magnitude;
				if (distance > 5) {
					Vector3 direction = point2.position - transform.position;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), 2 * Time.deltaTime);
					transform.position += transform.forward* 3.5f * Time.deltaTime;
				} else {
					StartCoroutine (waitfortwo ());
				}
			}
			if (no == 3) {
				distance = (point3.position - transform.position).magnitude;
				if (distance > 5) {
					Vector3 direction = point3.position - transform.position;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 4.5f * Time.deltaTime;
				} else {
					StartCoroutine (waitforthree ());
				}
			}
			if (no == 4) {

				distance = (point4.position - transform.position).magnitude;
				if (distance > 5) {
					Vector3 direction = point4.position - transform.position;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 4.5f * Time.deltaTime;
				} else {
					StartCoroutine (waitforfour ());
				}
			}


			if (no == 5) {

				distance = (point5.position - transform.position).magnitude;
				if (distance > 1) {
					Vector3 direction = point5.position - transform.position;
					transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.LookRotation (direction), 2 * Time.deltaTime);
					transform.position += transform.forward * 4.5f * Time.deltaTime;
				} else {
					// Arriving within 1 unit of point5 ends the intro just as a click or touch
					// does.
					menuGUI = true;
					point4zombie1.SetActive(false);
					point4zombie2.SetActive(false);
					point4zombie3.SetActive(false);
					point4zombie4.SetActive(false);
				}
			}



		}
	}


	IEnumerator waitforone(){
		yield return new WaitForSeconds (3f);
		// Only the first copy to finish clears the text and switches to message 2; later copies
		// only set no again.
		if (textshow) {

			currentWord = string.Empty;
			textno = 2;
			isCalled = false;
			textshow = false;
		}
		no = 2;
	
	}
	IEnumerator waitfortwo(){
		yield return new WaitForSeconds (2f);
		no = 3;

	}
	IEnumerator waitforthree(){
		// The point2 dogs are hidden as soon as the object is within 5 units of point3, before the
		// wait.
		point2dog1.SetActive(false);
		point2dog2.SetActive(false);
		yield return new WaitForSeconds (2f);
		if (textshow2) {
			currentWord = string.Empty;
			textno = 3;
			isCalled = false;
			textshow2 = false;
		}
		no = 4;

	}
	IEnumerator waitforfour(){
		point3dog1.SetActive(false);
		point3dog2.SetActive(false);
		point3dog3.SetActive(false);
		yield return new WaitForSeconds (3f);
		no = 5;

	}



}
