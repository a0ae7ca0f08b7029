/*
 * Each frame, plays the walk animation and turns smoothly toward the player on the horizontal
 * plane. It then moves forward at 2 units per second in the direction it faces.
 */
using UnityEngine;

public class Dog_P_Attack : MonoBehaviour {
	public Transform player;
	Transform myTransform;

	void Start()
	{
		
		myTransform = transform;
	}
	void Update () {
		
		myTransform.GetComponent<Animation>().Play("walk");
		Vector3 targetDir = player.position - myTransform.position;
		targetDir.y = 0;
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetDir), 3 * Time.deltaTime);
		myTransform.position += myTransform.forward * 2f * Time.deltaTime;
		
	}

}
