using UnityEngine;

/// <summary>
/// Full-screen GUITexture that fades in when a scene starts and fades to black after a death.
/// </summary>
public class SceneFadeInOut : MonoBehaviour
{
	public static bool endStarting = false;
	public AudioClip dogsound;
	public GameObject dogEatingAudio;

	private float fadeSpeed = 2.5f;          
	public static bool sceneStarting = true;
	private bool soundmode = true;
	public static bool savemeCalled = false;

	
	void Awake()
	{
		savemeCalled = false;
		dogEatingAudio.SetActive (false);
		sceneStarting = true;
		endStarting = false;
		// Stretch the overlay to cover the whole screen in pixels.
		GetComponent<GUITexture>().pixelInset = new Rect( 0f, 0f, Screen.width, Screen.height );
	}

	void Update()
	{
		// A death flagged during the fade-in is kept: the block below then fades to black.
		if(sceneStarting)
		{
			if (savemeCalled) {
				SaveMeStartScene ();
			} else {
				StartScene ();
			}
		}
		if(endStarting)
		{
			// If a save-me reload is pending, the fade to black is cancelled and the scene fades
			// in again instead.
			if(!GUI_Controller.saveMeReloaded)
			{
				sceneStarting = false;
				EndScene ();
			}
			else
			{
				sceneStarting = true;
				endStarting = false;
			}
		}
	}

	void SaveMeFadeToClear () {
		// Lerp the colour of the texture between itself and transparent.
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.clear, 5 * Time.deltaTime);
	}
	void FadeToClear ()
	{
		// Lerp the colour of the texture between itself and transparent.
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.clear, fadeSpeed * Time.deltaTime);
	}
	void FadeToBlack ()
	{
		// Lerp the colour of the texture between itself and black.
		GetComponent<GUITexture>().color = Color.Lerp(GetComponent<GUITexture>().color, Color.black, 0.2f * Time.deltaTime);
	}

	void SaveMeStartScene ()
	{
		GUI_Controller.saveMeReloaded = false;
		SaveMeFadeToClear ();

		// If the texture is almost clear...
		if(GetComponent<GUITexture>().color.a <= 0.05f)
		{
			// ... set the colour to clear and disable the GUITexture.
			GetComponent<GUITexture>().color = Color.clear;
			GetComponent<GUITexture>().enabled = false;

			// The scene is no longer starting.
			sceneStarting = false;
			savemeCalled = false;
			GUI_Controller.saveMeReloaded = false;
		}
	}
	void StartScene ()
	{
		GUI_Controller.saveMeReloaded = false;
		FadeToClear ();
		
		// If the texture is almost clear...
		if(GetComponent<GUITexture>().color.a <= 0.05f)
		{
			// ... set the colour to clear and disable the GUITexture.
			GetComponent<GUITexture>().color = Color.clear;
			GetComponent<GUITexture>().enabled = false;
			
			// The scene is no longer starting.
			sceneStarting = false;
			GUI_Controller.saveMeReloaded = false;
		}
	}
	
	public void EndScene()
	{
		// Make sure the texture is enabled.
		GetComponent<GUITexture>().enabled = true;

		FadeToBlack ();
		// Mission failed is raised at alpha 0.4, after the dog-eating audio that starts at 0.2.
		if (GetComponent<GUITexture> ().color.a >= 0.4f) {
			GUI_Controller.missionfailed = true;
		}
		if (GetComponent<GUITexture>().color.a >= 0.2f)
		{
			dogEatingAudio.SetActive (true);
		}
	}

}
