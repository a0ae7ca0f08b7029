/*
 * Spawns the scenery prefabs once at startup, all at one point a fixed distance in front of this
 * object, with the grass loader and fog moved to ground height.
 */
using UnityEngine;

public class InstantiateObjects : MonoBehaviour {

	public static bool loadtree = false;

	public GameObject tree1;
	public GameObject tree2;
	public GameObject tree3;
	public GameObject tree4;
	public GameObject dog;
	public GameObject GrassLoader;
	public GameObject Grass1;
	public GameObject Grass2;
	public GameObject Bush;
	public GameObject fog;
	
	private Vector3 throwPosForword;
	private float playerdistance;
	/// <summary>
	/// Forward offset used by Start, so the spawn point is TransformPoint(0,0,18) and follows this
	/// object's position, rotation and scale.
	/// </summary>
	private float distance=18;

	void Start () {
		throwPosForword = transform.TransformPoint (Vector3.forward * distance);
		// Keeps the spawn point's x and z but sets y to 0, while the grass, bushes and trees keep
		// the point's own height.
		Instantiate (GrassLoader, new Vector3 (throwPosForword.x, 0, throwPosForword.z), Quaternion.identity);

		Instantiate (Grass1, throwPosForword, Quaternion.identity);
		Instantiate (Grass2, throwPosForword, Quaternion.identity);
		// The fog sits 30 world units further along world z at ground height, so a spawn z of 18
		// puts the fog at z 48.
		Instantiate (fog, new Vector3 (throwPosForword.x,0,throwPosForword.z+30), Quaternion.Euler(90,180,0));
		Instantiate (Bush, throwPosForword, Quaternion.identity);
		Instantiate (Bush, throwPosForword, Quaternion.identity);


		// Every tree copy gets the same position and rotation, so this code gives them no separate
		// placement.
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree2, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree3, throwPosForword, Quaternion.Euler(90,180,0));
		Instantiate (tree3, throwPosForword, Quaternion.Euler(90,180,0));
		}

	void Update () {
	}

}
