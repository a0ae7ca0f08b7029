using UnityEngine;

/// <summary>
/// Keeps one animation clip looping.
/// </summary>
public class Start_Controller : MonoBehaviour {

	public Animation anim;
	// Use this for initialization
	void Start () 
	{
		anim.Play ("New Animation");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Play on a clip that is already playing does not rewind it, so this only restarts the
		// clip after it ends.
		anim.Play ("New Animation");
	}
}
