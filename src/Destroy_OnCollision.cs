/*
 * Recycles objects that enter this trigger by moving them 40 to 80 units ahead in z, with a random
 * x offset. Whether and where an object moves depends on its tag and on the stage in
 * TreeLoad.prefabno.
 */
using UnityEngine;

public class Destroy_OnCollision : MonoBehaviour {
	public Transform player;
	int no = 1;
	bool nostatus = true;


	void Start()
	{
		no = 1;
		nostatus = true;

	}

	void OnTriggerEnter (  Collider  col  )
	{

		if(col.transform.tag  == "Dog")
		{
			if(TreeLoad.prefabno == 3)
			{
				
				// Dogs move only in stages 3 and 5; in any other stage they stay where they
				// entered.
				col.transform.position = new Vector3(transform.position.x + Random.Range(-30f,30f),0,transform.position.z + Random.Range(40f,80f));
			}
			if(TreeLoad.prefabno == 5)
			{
				
				col.transform.position = new Vector3(transform.position.x + Random.Range(-30f,30f),0,transform.position.z + Random.Range(40f,80f));
			}
		}
		if(col.transform.tag  == "Tree")
		{
			nostatus = true;
			if(TreeLoad.prefabno == 2)
			{

				// Trees keep a fixed height of 5.47 and are moved only in stages 2 and 5.
				col.transform.position = new Vector3(transform.position.x + Random.Range(-25f,25f),5.47f,transform.position.z + Random.Range(40f,80f));
			}
			if(TreeLoad.prefabno == 5 && nostatus == true)
			{

				// In stage 5, trees alternate sides as no flips between 1 and 2: one tree lands
				// right (x +2 to +35), the next left (x 0 to -30).
				if(no == 1)
				{
					col.transform.position = new Vector3(transform.position.x + Random.Range(2f,35f),5.47f,transform.position.z + Random.Range(40f,80f));
					no = 2;
					nostatus = false;
				}
				else
				{
					col.transform.position = new Vector3(transform.position.x + Random.Range(0f,-30f),5.47f,transform.position.z + Random.Range(35f,80f));
					no = 1;
					nostatus = false;
				}
			}
		}
		if(col.transform.tag  == "maleZombie")
		{
			if(TreeLoad.prefabno == 4)
			{
				
				col.transform.position = new Vector3(transform.position.x + Random.Range(-25f,35f),0,transform.position.z + Random.Range(40f,80f));
			}
			if(TreeLoad.prefabno == 5)
			{
				
				col.transform.position = new Vector3(transform.position.x + Random.Range(-25f,35f),0,transform.position.z + Random.Range(40f,80f));
			}
		}

	}

}
