/*
 * Draws the main menu with immediate-mode GUI on a 1024x768 design grid that OnGUI scales to the
 * real screen on every pass. Until Menu_Animation.menuGUI is true, only a brightness hint shows
 * and the play object stays hidden. After that, OnGUI draws either the exit dialogue, which Update
 * opens on Escape, or the main panel: PlayerPrefs stats, the touch play button and side buttons.
 * Play and settings run coroutines that click, wait 0.4 s and load Shop or Settings.
 */
using UnityEngine;
using System.Collections;

public class Menu_script : MonoBehaviour
{
	/// <summary>
	/// Per-axis factor from design size to screen size, rebuilt at the top of each OnGUI pass; z
	/// stays 1 so depth is untouched.
	/// </summary>
	private Vector3 scale;
	private float originalWidth = 1024; 
	private float originalHeight = 768; 

	public AudioClip btnaudio;
	public GUIStyle btnstyle;
	public GUIStyle playstyle;
	public GUIStyle morestyle;
	public GUIStyle ratestyle;
	public GUIStyle settingstyle;
	public Texture logo;
	/// <summary>
	/// Lets only the first press of play or settings sound the click; only Awake resets it, so
	/// later presses before the scene changes are silent.
	/// </summary>
	private bool playaudio = true;

	public Texture blackstrip;
	public Texture exitbg;
	public GUIStyle yesstyle;
	public GUIStyle nostyle;
	public GUIStyle visualstyle;

    /// <summary>
    /// Set by Escape in Update and cleared only by the cross button; while true, the exit dialogue
    /// replaces the main panel.
    /// </summary>
    private bool exitdialogue = false;

	void Awake () 
	{
        ConsoliAds.Instance.ShowBanner(1);

        playaudio = true;
		// WaitForSeconds in the coroutines counts scaled time, so a zero time scale would keep
		// them from ever reaching the scene load.
		Time.timeScale = 1;
        exitdialogue = false;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // Use this for initialization
    void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
          exitdialogue = true;

        }

	}

	void OnGUI ()
	{
		// Float division because originalWidth is a float; a 1920x1080 screen gives 1.875 by
		// 1.40625, so the layout stretches rather than keeping its aspect.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
								// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		GUI.DrawTexture (new Rect (0, 0, originalWidth, originalHeight), blackstrip);
		if (!Menu_Animation.menuGUI) 
		{
			GUI.Label (new Rect (originalWidth -400, originalHeight-100, 300,100), "Enhance brightness for best visuals", visualstyle);
            playbtn.SetActive(false);
        }

        if (Menu_Animation.menuGUI) {
            if (exitdialogue)
            {
                playbtn.SetActive(false);
                GUI.DrawTexture(new Rect((originalWidth / 2) - 340, (originalHeight / 2) - 172.5f, 680, 385), exitbg);
                if (GUI.Button(new Rect((originalWidth / 2) - 258, (originalHeight / 2) + 90, 228, 70), string.Empty, yesstyle))
                {
                    Application.OpenURL(string.Empty);

                }
                if (GUI.Button(new Rect((originalWidth / 2) + 30, (originalHeight / 2) + 90, 228, 70), string.Empty, nostyle))
                {
                    Application.Quit();
                }
                if (GUI.Button(new Rect((originalWidth / 2) - 380, (originalHeight / 2) - 200, 90, 90), string.Empty, crossbtn))
                {
                    // The cross restores the play object, and the next pass draws the main panel
                    // again.
                    playbtn.SetActive(true);
                   
                        exitdialogue = false;
                   
                }
            }


                if (exitdialogue == false)
                {
                playbtn.SetActive(true);

                //cash
                GUI.DrawTexture(new Rect(350, originalHeight - 75, 60, 50), cashtextre);


                // Read from PlayerPrefs on every pass, so values written by other scenes show at
                // once; a missing key reads as 0.
                GUI.Label(new Rect(420, originalHeight - 90, 60, 80), PlayerPrefs.GetInt("cash").ToString(), labelTextStyle);
                //highscore
                GUI.Label(new Rect(550, originalHeight-90, 60, 80), "Highest Score : ", labelStyle);
                GUI.Label(new Rect(720, originalHeight - 90, 100, 80), PlayerPrefs.GetInt("HighScore").ToString(), labelTextStyle);
                //kills  
                GUI.Label(new Rect(originalWidth - 180, originalHeight - 90, 60, 80), "Kills : ", labelStyle);
                GUI.Label(new Rect(originalWidth - 100, originalHeight - 90, 100, 80), PlayerPrefs.GetInt("TotalKills").ToString(), labelTextStyle);
                // Touches are handled here, so they count only while the main panel shows; OnGUI
                // can run several times a frame, so one touch may start more than one coroutine.
                if (Input.touchCount > 0)
                    {
                        foreach (Touch touch in Input.touches)
                        {
                            // A touch that begins over the button shows the pressed texture at
                            // index 1; any ending touch, anywhere, restores index 0.
                            if (touch.phase == TouchPhase.Began && playbutton.HitTest(touch.position))
                            {
                                playbutton.texture = playbuttonTexture[1];
                            }

                            if (touch.phase == TouchPhase.Ended)
                            {
                                playbutton.texture = playbuttonTexture[0];
                            }
                            if (playbutton.HitTest(touch.position))
                            {
                                StartCoroutine(waitforlevelsound());
                            }
                        }
                    }


                    if (GUI.Button(new Rect(14, originalHeight - 345, 104, 102), string.Empty, settingstyle))
                    {
                        StartCoroutine(waitforControlsound());
                    }
                    if (GUI.Button(new Rect(14, originalHeight - 230, 104, 102), string.Empty, morestyle))
                    {
                        GetComponent<AudioSource>().PlayOneShot(btnaudio);
                        Application.OpenURL(string.Empty);
                    }
                    if (GUI.Button(new Rect(14, originalHeight - 115, 104, 102), string.Empty, ratestyle))
                    {
                        GetComponent<AudioSource>().PlayOneShot(btnaudio);
                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.acount_name.zombie.dead.frontier.war");
                }
                }
        }
		GUI.matrix = svMat; // restore matrix
	}

	public GUITexture playbutton;
	public Texture[] playbuttonTexture;
	public GUIStyle labelStyle;
	public GUIStyle labelTextStyle;
	public GUIStyle crossbtn;
	public GameObject playbtn;

	/// <summary>
	/// Sounds the click only if no earlier press did, waits 0.4 s so it can be heard, shows the
	/// small Android activity indicator, then loads Shop; waitforControlsound does the same for
	/// Settings.
	/// </summary>
	IEnumerator waitforlevelsound()
	{
			if (playaudio) 
			{
				GetComponent <AudioSource>().PlayOneShot (btnaudio);
				playaudio = false;
			}
			yield return new WaitForSeconds (0.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
        Application.LoadLevel ("Shop");
	
	}

	IEnumerator waitforControlsound()
	{
		if (playaudio) 
			{
				GetComponent <AudioSource>().PlayOneShot (btnaudio);
				playaudio = false;
			}
		yield return new WaitForSeconds (0.4f);
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
		Handheld.StartActivityIndicator();
        Application.LoadLevel ("Settings");
	
	}
	private float Accelerationturn;

	public Texture cashtextre;
}
