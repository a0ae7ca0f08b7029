/*
 * Gives the body one push on wake, along its own axes: forceAdd plus a random offset from -50 to
 * 50 on each axis.
 */
using UnityEngine;

public class DeadBodyScript : MonoBehaviour {

	private Vector3 forceAdd;
	private float forceRandomness = 50;

	// Use this for initialization
	void Awake () {
		GetComponent<Rigidbody>().AddRelativeForce(forceAdd + new Vector3((Random.value * 2 - 1) * forceRandomness, (Random.value * 2 - 1) * forceRandomness, (Random.value * 2 - 1) * forceRandomness));
	}
	
}
