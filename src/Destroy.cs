using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
public class Destroy : MonoBehaviour
{
    GameObject player;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void Start()
    {
        //Destroy the object after 4 seconds 
        StartCoroutine(waitforDestroy());
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator waitforDestroy()
    {
        yield return new WaitForSeconds(4);
        // Calls the inherited Object.Destroy, removing this whole object 4 seconds after Start.
        Destroy(gameObject);
    }
}
