/*
 * Sets the static TreeLoad.loadtree flag when a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class TreeLoading : MonoBehaviour 
{
	void OnTriggerEnter (Collider col) 
	{
		if(col.transform.tag == "Player")
		{
			TreeLoad.loadtree = true;
		}
	}
	
}
