/*
 * Sets the same TreeLoad.loadtree flag as TreeLoading when the Player enters this trigger.
 */
using UnityEngine;

public class TreeLoading2 : MonoBehaviour 
{
	void OnTriggerEnter (Collider col) 
	{
		if(col.transform.tag == "Player")
		{
			TreeLoad.loadtree = true;
		}
	}
	
}
