using UnityEngine;
using System.Collections;
public class TypingText : MonoBehaviour
{
	// Sets the short message
	private string message = "We need to get on\nthe helicopter and\nsnip them out.\nLets Go!";
	private string currentWord = string.Empty;

	// Sets the text style
	public GUIStyle styles;

	// Sets the text speed and sound of typing
	public float letterPause = 0.05f;
	public AudioClip sound;

	// GUI Scaling
	private Vector3 scale;
	private float originalWidth = 1024f;
	private float originalHeight = 768f;

	bool isCalled;

	void Start()
	{
	}

	void Update()
	{
		// Starts the typing coroutine only once, on the first frame.
		if (!isCalled)
		{
			isCalled = true;
			StartCoroutine(TypeText());
		}
	}

	// Every character in array at a pause of letterPause
	IEnumerator TypeText()
	{
		foreach (char letter in message.ToCharArray())
		{
			currentWord += letter;
			// An AudioSource is needed only when a clip is assigned.
			if (sound)
			{
				GetComponent<AudioSource>().PlayOneShot(sound);
			}
			yield return 0;
			// Each letter costs one frame plus letterPause.
			yield return new WaitForSeconds(letterPause);
		}
	}

	// GUI elements
	void OnGUI()
	{
		// Scales from a 1024x768 layout. At 2048x1536 the scale is 2, so the label at (590,450)
		// draws at (1180,900).
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // this is the scale vertically
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.Label(new Rect(590, 450, 200, 30), currentWord, styles);
		GUI.matrix = svMat; // restore matrix
	}
}
