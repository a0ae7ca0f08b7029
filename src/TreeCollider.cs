/*
 * Handles the player hitting a tree when savePlayerDeath is unset. With no safeCollision left it
 * kills the player and disables this collider. Otherwise it spends one, starts the camera
 * collision animation and drops a character from "access_".
 */
using UnityEngine;
using System.Collections;

public class TreeCollider : MonoBehaviour {
	private string items;

	void OnTriggerEnter(Collider col)
	{
		if(!GUI_Controller.savePlayerDeath)
		{
			if(col.transform.tag == "Player")
			{
				if(GUI_Controller.safeCollision <= 0)
				{
					GetComponent<Collider>().enabled = false;
					PlayerDeath.deadplayer = true;
					GUI_Controller.treeCollision = true;
					StartCoroutine(waitforRestart());
				}
				else
				{
					GUI_Controller.safeCollision--;
					camAnimation.collisionanimation = true;
					items = PlayerPrefs.GetString ("access_");
					// Drops the last character of the saved string, so it must hold at least one.
					items = items.Remove(items.Length-1);
					PlayerPrefs.SetString ("access_",items);
				}
			}
		}
	}
	IEnumerator waitforRestart()
	{
		yield return new WaitForSeconds(6);
	}
}
