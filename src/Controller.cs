/*
 * Tracks how far this object has moved and stores it as a whole number in a static. That number
 * sets TreeLoad.prefabno to stage 1 to 5, which other scripts read to choose what to spawn or
 * move. It also reports the 500 m and 1000 m milestones through Analytics.gua.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Controller : MonoBehaviour {

    private Vector3 previousPosition;
    private float cumulatedDistance;

	public static int travelleddistance;

    private bool score100 = true;
    private bool score200 = true;
    private bool score500 = true;
    private bool score1000 = true;

    // Use this for initialization
    void Awake () {
		score500 = true;
		score1000 = true;
        // Starting from the spawn position makes the first frame add zero distance.
        previousPosition = transform.position;
    }
	
	// Update is called once per frame
	void Update () {

        cumulatedDistance += Vector3.Distance(transform.position, previousPosition);
		// The cast truncates rather than rounds, so 20.9 counts as 20 and still falls in stage 1.
		travelleddistance = (int)cumulatedDistance;
        previousPosition = transform.position;


		if(travelleddistance <= 20)
		{
			TreeLoad.prefabno = 1;
		}
		else if(travelleddistance > 20 && travelleddistance <= 80)
		{
			TreeLoad.prefabno = 2;

		}
		else if(travelleddistance > 80 && travelleddistance <= 500)
		{
			TreeLoad.prefabno = 3;

		}
		else if(travelleddistance > 500 && travelleddistance <= 1000)
		{
			TreeLoad.prefabno = 4;

		}
		else
		{
			TreeLoad.prefabno = 5;

		}

		// The flag makes each milestone report once per object lifetime instead of on every frame
		// after the threshold is passed.
		if(travelleddistance >= 500 && score500)
		{
			Analytics.gua.sendEventHit ("Achievement500m", " Above 500m", "Distance", travelleddistance);
			score500 = false;
		}
		if(travelleddistance >= 1000 && score1000)
		{
			Analytics.gua.sendEventHit ("Achievement1000m", " Above 1000m", "Distance", travelleddistance);
			score1000 = false;
		}


    }



}
