/*
 * Sets TreeLoad.loadtree when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class GrassLoading : MonoBehaviour {

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.tag == "Player")
		{
			
			TreeLoad.loadtree = true;

		}
	}
}
