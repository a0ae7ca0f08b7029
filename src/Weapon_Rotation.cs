/*
 * Spins this object around the world up axis at 100 degrees per second.
 */
using UnityEngine;

public class Weapon_Rotation : MonoBehaviour {
	

	void Start () 
	{
		
	}
	
	void Update () 
	{
		transform.Rotate(Vector3.up * 100 * Time.deltaTime); 
	}
}
